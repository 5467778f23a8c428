/*
 * Rotates this object every frame by the per-axis speeds in rotationSpeed, scaled by frame time so
 * the turn rate is in degrees per second.
 */
using UnityEngine;

public class RotationScript: MonoBehaviour
{
	public Vector3 rotationSpeed;
	float startingRotationSpeed;

	public float maxRotationSpeed;

	public bool speedUp;
	bool speedDown;
	public float speedVariation = 0.2f;

	Transform selfTransform;

	void Start()
	{
		selfTransform = transform;
	}

	void Update (){

		selfTransform.Rotate(rotationSpeed.x * Time.deltaTime, rotationSpeed.y * Time.deltaTime, rotationSpeed.z * Time.deltaTime);

	}
}
