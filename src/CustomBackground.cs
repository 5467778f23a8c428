/*
 * Shows a given texture as a tiled, unlit background on this object's mesh. A static instance is
 * set in Awake, and hiding the background only disables the renderer.
 */
using UnityEngine;

public class CustomBackground: MonoBehaviour
{
	public static CustomBackground Instance;

	Texture currentTexture;

	MeshRenderer meshRenderer;

	void Awake()
	{
		Instance = this;
		meshRenderer = transform.GetComponent<MeshRenderer>();
	}

	void Start()
	{

	}

	public void ApplyCustomBackground(Texture newTexture)
	{
		Debug.Log("Using Background item");
		currentTexture = newTexture;
		meshRenderer.material.mainTexture = newTexture;
		meshRenderer.material.shader = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		// Tiling ten times on each axis repeats the texture across the mesh rather than stretching
		// it.
		meshRenderer.material.mainTextureScale = new Vector2(10, 10);
		meshRenderer.enabled = true;
	}

	public void HideCustomBackground()
	{
		meshRenderer.enabled = false;
	}
}
