/*
 * Puts a given texture on this object's mesh and shows it, through a static instance.
 */
using UnityEngine;

public class CustomCircle: MonoBehaviour
{
	public static CustomCircle Instance;

	Texture currentTexture;

	MeshRenderer meshRenderer;

	void Awake()
	{
		// Callers reach this component through Instance only after Awake has run.
		Instance = this;
		meshRenderer = transform.GetComponent<MeshRenderer>();
	}

	public void ApplyCustomCircle(Texture newTexture)
	{
		Debug.Log("Using Circle item");
		currentTexture = newTexture;
		meshRenderer.material.mainTexture = newTexture;
		meshRenderer.enabled = true;
	}

	public void HideCustomBackground()
	{
	}
}
