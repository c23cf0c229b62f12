// Stand-in for the Unity engine's rendering and audio components (UnityEngine.Texture, Font, Material,
// Renderer, Light, LineRenderer, ParticleEmitter, GUIText, GUITexture, TextMesh, TextAnchor, Camera,
// AudioClip, AudioSource): nothing is drawn or heard; each holds the values that the game sets, so
// that the example can print what a frame showed and what was played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
		public Texture(string name) { this.name = name; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	// A box of the given size around its object, scaled with it.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		public Material sharedMaterial;
		bool ownsMaterial;
		internal bool wasVisible;

		// As Unity's: the first read makes this renderer's own copy.
		public Material material {
			get {
				if (!ownsMaterial && sharedMaterial != null) {
					sharedMaterial = new Material(sharedMaterial);
					ownsMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownsMaterial = false; }
		}

		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }

		internal override void Cloned() { ownsMaterial = false; wasVisible = false; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public Color startColor, endColor;
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		internal override void Cloned() { base.Cloned(); positions = (Vector3[]) positions.Clone(); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
	}

	// Placed at its object's position (0..1 of the screen) plus its pixel inset.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect area = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return enabled && gameObject.active && area.Contains(screenPosition);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	// Orthographic, looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (Camera c in Player.Components<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		float UnitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * u, c.y + (position.y - Screen.height / 2f) * u, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3(Screen.width / 2f + (position.x - c.x) / u, Screen.height / 2f + (position.y - c.y) / u, position.z - c.z);
		}

		public bool Sees(Bounds b)
		{
			Vector3 c = transform.position;
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return b.max.x > c.x - w && b.min.x < c.x + w && b.max.y > c.y - h && b.min.y < c.y + h;
		}

		// OnBecameInvisible for each renderer that was in view and has left it.
		internal static void CheckVisibility()
		{
			Camera view = main;
			if (view == null)
				return;
			foreach (Renderer r in Player.Components<Renderer>()) {
				bool visible = r.enabled && view.Sees(r.bounds);
				if (r.wasVisible && !visible)
					foreach (Component c in r.gameObject.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour) c).enabled)
							Player.Send((MonoBehaviour) c, "OnBecameInvisible");
				r.wasVisible = visible;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Records what it plays where it can be heard: not muted, volume above 0.
	public class AudioSource : Behaviour
	{
		public static List<string> played = new List<string>();
		public float volume = 1;
		public bool mute;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying;

		bool Audible { get { return !mute && volume > 0; } }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (Audible)
				played.Add("sound " + oneShot.name);
		}

		public void Play()
		{
			isPlaying = true;
			if (Audible)
				played.Add("music " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying)
				played.Add("music stopped");
			isPlaying = false;
		}
	}
}
