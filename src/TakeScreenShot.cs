using UnityEngine;

/// <summary>
/// Grab the current screen and return it to game as a Texture2D object.
/// </summary>
public class TakeScreenShot : MonoBehaviour {
	
	public static Texture2D ScreenShot() {
		// Renders the main camera offscreen at screen size, with a 24-bit depth buffer.
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		Camera.main.targetTexture = rt;
		Camera.main.Render();
		RenderTexture.active = rt;
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply();
		
		// The active target and camera target are cleared before the texture they point to is
		// destroyed.
		RenderTexture.active = null;
		Camera.main.targetTexture = null;
		Destroy(rt);
		return tex;
	}
}
