// Stand-in for the Unity engine: its value types, and its sound, animation, physics and rendering
// components without sound, physics or a renderer: they keep the state the scripts set and read.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		// The stand-in's own record of the last one-shot: its clip and the volume it played at.
		public AudioClip lastOneShot;
		public float lastOneShotVolume;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
			lastOneShotVolume = volume;
		}
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class ParticleSystem : Component
	{
	}

	/// <summary>
	/// Moves its object by its velocity each frame (Host.Frame); there are no forces or collisions.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		// The stand-in's own record: whether the pixels last read have been uploaded by Apply.
		public bool applied;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

		// Nothing is rendered, so the texture stays blank; only Apply shows what was read.
		public void ReadPixels(Rect source, int destX, int destY) { applied = false; }
		public void Apply() { applied = true; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		// The stand-in's own record of the render textures allocated and not yet destroyed.
		public static int allocated;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; allocated++; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Shader shader;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
		public void Render() { }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public struct ColorBlock
	{
		public Color normalColor;
	}

	public class Button : Behaviour
	{
		public ColorBlock colors;
		public bool interactable = true;
	}
}
