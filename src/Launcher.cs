/*
 * Spins this object about its forward axis each frame, in degrees per second, using the negated
 * speed it is given.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
	Rigidbody2D launcherRigidbody;

	public float rotationSpeed;

	void Start()
	{

	}

	void Update() 
	{
		transform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
	}

	public void UpdateRotationSpeed(float speed)
	{
		rotationSpeed = speed;
		rotationSpeed *= -1;
	}
}
