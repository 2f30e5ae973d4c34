// Stand-in for the Unity engine's services (UnityEngine): Time, Input, PlayerPrefs, Application,
// Screen, Debug, Random and WWW, and PlayerLoop, the frame loop that the host's part (the example,
// the tests) drives in place of the engine. The engine is the host and no registry serves it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool pressNext, releaseNext, down, up, held;
		static KeyCode keyNext, key;
		public static Vector3 mousePosition { get; set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && key == k; }

		// The host's part: each is seen in the next frame only.
		public static void PressButton() { pressNext = true; }
		public static void ReleaseButton() { releaseNext = true; }
		public static void PressKey(KeyCode k) { keyNext = k; }

		internal static void NextFrame()
		{
			down = pressNext;
			up = releaseNext;
			held = (held || down) && !up;
			key = keyNext;
			pressNext = releaseNext = false;
			keyNext = KeyCode.None;
		}

		internal static void Reset()
		{
			pressNext = releaseNext = down = up = held = false;
			keyNext = key = KeyCode.None;
			mousePosition = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; private set; }
		// The last URL that a device would open.
		public static string openedURL { get; internal set; }

		public static void OpenURL(string url) { openedURL = url; }

		// No scene files exist: every object not kept by DontDestroyOnLoad goes at the end of the
		// frame, and the host's part builds the next scene.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (var o in PlayerLoop.objects.Where(o => o.transform.parent == null && !o.keep))
				Object.Destroy(o);
		}

		internal static void Reset() { loadedLevelName = null; openedURL = null; }
	}

	public static class Screen
	{
		public static int width { get { return 1000; } }
		public static int height { get { return 600; } }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	// Fetches for real: file:// from disk at once, http(s) through HttpClient.
	public class WWW
	{
		static System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
		System.Threading.Tasks.Task<string> fetch;

		public WWW(string url)
		{
			try
			{
				var uri = new System.Uri(url);
				fetch = uri.IsFile ? System.Threading.Tasks.Task.FromResult(System.IO.File.ReadAllText(uri.LocalPath)) : client.GetStringAsync(uri);
			}
			catch (System.Exception e)
			{
				fetch = System.Threading.Tasks.Task.FromException<string>(e);
			}
		}

		public bool isDone { get { return fetch.IsCompleted; } }
		public string text { get { return fetch.IsCompletedSuccessfully ? fetch.Result : ""; } }
		public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : null; } }
	}

	// The engine's frame loop, driven by the host's part.
	public static class PlayerLoop
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
			public bool dead;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;

			// False once the routine has ended.
			public bool Step()
			{
				try
				{
					return steps.MoveNext();
				}
				catch (System.Exception e)
				{
					System.Console.Error.WriteLine(e);
					return false;
				}
			}
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static GameObject pressed;

		// One frame of 1/60 s: input, mouse and trigger messages, Start, Update, invokes and
		// coroutines, then the end-of-frame destroys.
		public static void Frame()
		{
			Input.NextFrame();
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Mouse();
			Triggers();
			foreach (var b in Live().Where(b => !b.started).ToArray())
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Live().ToArray())
				if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, "Update");
			foreach (var i in invokes.ToArray())
			{
				if (i.dead || i.owner == null)
					invokes.Remove(i);
				else if (Time.time >= i.due - 1e-4f)
				{
					if (i.rate > 0)
						i.due += i.rate;
					else
						invokes.Remove(i);
					Send(i.owner, i.method);
				}
			}
			foreach (var r in routines.ToArray())
			{
				var w = r.steps.Current as WWW;
				if (r.owner == null || ((w == null || w.isDone) && !r.Step()))
					routines.Remove(r);
			}
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int)System.Math.Ceiling(seconds * 60 - 1e-3); i++)
				Frame();
		}

		// An empty scene, with every static state of the engine and the ads back to its start.
		public static void Reset()
		{
			// An object's components go with it, so a static reference to one (HOTween's runner)
			// compares equal to null.
			foreach (var o in objects)
				foreach (Object x in o.components.Append<Object>(o))
					x.destroyed = true;
			objects.Clear();
			toDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			pressed = null;
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = 0;
			Input.Reset();
			Application.Reset();
			AudioListener.pause = false;
			RenderTexture.active = null;
			GoogleMobileAds.Api.BannerView.made.Clear();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken);
		}

		static void Mouse()
		{
			Camera cam = Camera.main;
			if (Input.GetMouseButtonDown(0) && cam != null)
			{
				Vector3 wp = cam.ScreenToWorldPoint(Input.mousePosition);
				var hit = Colliders().Where(c => c.OverlapPoint(wp)).OrderBy(c => c.transform.position.z).FirstOrDefault();
				pressed = hit == null ? null : hit.gameObject;
				if (pressed != null)
					pressed.SendMessage("OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
		}

		static IEnumerable<Collider2D> Colliders()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.enabled && !c.destroyed);
		}

		// Every two enabled, overlapping colliders of active objects, to both sides. Physics does
		// not step while time stands still, and a destroyed collider gets no exit.
		static void Triggers()
		{
			if (Time.timeScale == 0)
				return;
			var all = Colliders().ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
						now.Add((all[i], all[j]));
			foreach (var pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToArray())
				Both(pair, "OnTriggerExit2D");
			foreach (var pair in now)
				if (!touching.Contains(pair))
					Both(pair, "OnTriggerEnter2D");
			foreach (var pair in now)
				if (pair.Item1.enabled && pair.Item2.enabled)
					Both(pair, "OnTriggerStay2D");
			touching = now;
		}

		static void Both((Collider2D, Collider2D) pair, string message)
		{
			foreach (var c in pair.Item1.gameObject.components.ToArray())
				Send(c, message, pair.Item2);
			foreach (var c in pair.Item2.gameObject.components.ToArray())
				Send(c, message, pair.Item1);
		}

		// Calls a message by name, private methods too; an exception is logged and the frame goes
		// on, as in the engine.
		internal static void Send(Component target, string message, params object[] args)
		{
			if (!(target is MonoBehaviour) || target.destroyed)
				return;
			for (var t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null || m.GetParameters().Length != args.Length)
					continue;
				try
				{
					object result = m.Invoke(target, args);
					if (result is IEnumerator)
						((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
				}
				catch (TargetInvocationException e)
				{
					System.Console.Error.WriteLine(e.InnerException);
				}
				return;
			}
		}

		static void EndOfFrame()
		{
			var now = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (var o in now)
			{
				var c = o as Component;
				if (c != null)
				{
					c.gameObject.components.Remove(c);
					Send(c, "OnDestroy");
					c.destroyed = true;
				}
				else if (o is GameObject)
					Gone((GameObject)o);
				else
					o.destroyed = true;
			}
		}

		static void Gone(GameObject o)
		{
			if (o.destroyed)
				return;
			foreach (var child in o.transform.children.ToArray())
				Gone(child.gameObject);
			foreach (var c in o.components)
			{
				Send(c, "OnDestroy");
				c.destroyed = true;
			}
			o.destroyed = true;
			o.transform.SetParentRaw(null);
			objects.Remove(o);
		}
	}
}
