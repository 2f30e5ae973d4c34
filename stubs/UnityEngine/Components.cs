// Stand-in for the Unity engine's built-in components and assets (UnityEngine): renderers,
// colliders, Animator, audio, Camera, textures and sprites, as far as src/ uses them. The engine
// is the host and no registry serves it; Camera.Render stands in for the renderer.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 HalfSize() { return Vector2.zero; }

		// A disabled collider, or one on an inactive object, is out of the physics world.
		public bool OverlapPoint(Vector2 point)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			Vector3 c = transform.position;
			Vector2 h = HalfSize();
			return System.Math.Abs(point.x - c.x) <= h.x && System.Math.Abs(point.y - c.y) <= h.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 ha = HalfSize(), hb = other.HalfSize();
			return System.Math.Abs(a.x - b.x) <= ha.x + hb.x && System.Math.Abs(a.y - b.y) <= ha.y + hb.y;
		}
	}

	// A box of size round the transform's position, scaled by the transform.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize()
		{
			Vector3 s = transform.lossyScale;
			return new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public float speed = 1f;
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { int v; return integers.TryGetValue(name, out v) ? v : 0; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public float aspect = (float)Screen.width / Screen.height;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 1f);

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		// An orthographic camera of size 5 over the whole screen.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * 5 * aspect, c.y + (p.y / Screen.height * 2 - 1) * 5, c.z + p.z);
		}

		// The renderer's stand-in: fills the target texture with the background colour.
		public void Render()
		{
			if (targetTexture != null)
				for (int i = 0; i < targetTexture.pixels.Length; i++)
					targetTexture.pixels[i] = backgroundColor;
		}
	}

	public enum TextureFormat { RGB24, ARGB32, RGBA32 }

	public class Texture : Object
	{
		internal Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }
		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) : base(width, height) { }
	}

	// Real pixels, row 0 at the bottom as in the engine.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height) { }

		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }

		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, from.pixels[((int)source.y + y) * from.width + (int)source.x + x]);
		}

		public byte[] EncodeToPNG()
		{
			var data = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = GetPixel(x, height - 1 - y);
					int i = (y * width + x) * 4;
					data[i] = Byte(c.r);
					data[i + 1] = Byte(c.g);
					data[i + 2] = Byte(c.b);
					data[i + 3] = Byte(c.a);
				}
			var stream = new System.IO.MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}

		static byte Byte(float f) { return (byte)System.Math.Round(System.Math.Clamp(f, 0f, 1f) * 255); }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		// pivot is given in parts of the rect and kept in pixels.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
		}
	}
}
