using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a step's objects as a scene file would hold them, on an empty scene with "Main Camera"
// (one world unit is 60 pixels, the origin at the screen's middle) and "BGScreen".
public abstract class Scene
{
	protected SoundEffect BG;

	protected Scene()
	{
		PlayerLoop.Reset();
		// The ads manager's static state lives on across scenes, as in the engine: a test starts
		// it anew.
		foreach (var f in new[] { "bannerView", "interstitial" })
			typeof(MyAdsManager).GetField(f, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).SetValue(null, null);
		typeof(MyAdsManager).GetField("numAdsShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		var cam = Obj("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		cam.SetActive(true);
		BG = Add<SoundEffect>(Obj("BGScreen"), s => { s.audioFinishAction = new AudioClip(); s.audioFinishScreen = new AudioClip(); s.audioCap = new AudioClip(); s.audioCapSucess = new AudioClip(); });
		BG.gameObject.SetActive(true);
	}

	// A new object, off until the test switches it on, so that Awake sees its fields set.
	protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	protected static T Add<T>(GameObject o, Action<T> set = null) where T : Component
	{
		var c = o.AddComponent<T>();
		if (set != null)
			set(c);
		return c;
	}

	// An active object with a sprite and a 1 x 1 box collider.
	protected static GameObject Box(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		var o = Obj(name, x, y);
		o.tag = tag;
		Add<SpriteRenderer>(o);
		Add<BoxCollider2D>(o);
		o.SetActive(true);
		return o;
	}

	// A tool at (x, y) with DrapItem and the step script T, switched on by the test.
	protected static T Tool<T>(string name, float x, float y) where T : Component
	{
		var o = Obj(name, x, y);
		Add<SpriteRenderer>(o);
		Add<BoxCollider2D>(o);
		Add<DrapItem>(o);
		return Add<T>(o);
	}

	protected static void Mouse(float x, float y) { Input.mousePosition = new Vector3(500 + x * 60, 300 + y * 60); }

	protected static void Press(float x, float y)
	{
		Mouse(x, y);
		Input.PressButton();
		PlayerLoop.Frame();
	}

	protected static void Release()
	{
		Input.ReleaseButton();
		PlayerLoop.Frame();
	}

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			PlayerLoop.Frame();
	}
}
