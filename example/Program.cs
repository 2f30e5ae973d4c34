// The host's part, in place of the engine: builds what the scene files would hold, drives
// PlayerLoop and Input, and prints what happens. Start: dotnet run --project example -- [scene]
using System;
using System.IO;
using UnityEngine;

class Program
{
	static void Main(string[] args)
	{
		// The loading screen. "LoadAdsApp" is kept across loads and fetches the settings from the
		// settings server's replacement.
		string server = new Uri(Path.Combine(AppContext.BaseDirectory, "settings-server") + "/").AbsoluteUri;
		// The scene number comes from the first argument, or 0 if there is none; an argument that
		// is not a number makes int.Parse throw.
		PlayerPrefs.SetInt("Scene", args.Length > 0 ? int.Parse(args[0]) : 0);
		var app = new GameObject("LoadAdsApp");
		// The object stays inactive while its components are added and the links are set, so Awake
		// runs only at SetActive(true) below, with LinkServer and LinkServerForEnd already filled.
		app.SetActive(false);
		var policy = app.AddComponent<LoadRemotePolicy>();
		policy.LinkServer = server + "policy.txt";
		policy.LinkServerForEnd = server + "policy-end.txt";
		app.AddComponent<LoadXmlImage>();
		var inApp = app.AddComponent<LoadAdsInApp>();
		app.SetActive(true);
		new GameObject("Ads").AddComponent<MyAdsManager>();
		PlayerLoop.Frame();
		Console.WriteLine("settings: case " + policy.caseToUse + ", load time " + policy.loadTime + " s, show time " + policy.showTime + " s, privacy button " + policy.BtPrivacyShow + ", policy " + policy.PolicyShow);
		new GameObject("ImageLoad").AddComponent<Animator>();
		new GameObject("Canvas");
		new GameObject("Loading").AddComponent<Loading>();
		// Waits up to 30 seconds, or 1800 frames, for a level to be opened.
		Until(() => Application.loadedLevelName != null, 30);
		Console.WriteLine("interstitials shown: " + MyAdsManager.GetNumAdsShow());
		Console.WriteLine("level opened: " + Application.loadedLevelName);
		PlayerLoop.Frame();

		// The level's first step: a sponge, brought into play by ItemFirst, washes two spots.
		var cam = new GameObject("Main Camera");
		// The tag lets lookups by the MainCamera tag find this object.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		new GameObject("BGScreen").AddComponent<SoundEffect>().audioFinishAction = new AudioClip();
		// The towel is only the sponge's NextItem for now; both tools start inactive, as Tool
		// builds them.
		var next = Tool("Towel", 4, -3).AddComponent<ClearWater>();
		var sponge = Tool("Sponge", -4, -3).AddComponent<ClearWater>();
		sponge.nameTarget = "Water";
		sponge.Parent = sponge.GetComponent<DrapItem>();
		sponge.NextItem = next.GetComponent<ActiveToPlay>();
		var first = new GameObject("Play").AddComponent<ItemFirst>();
		first.itemFirst = sponge.GetComponent<ActiveToPlay>();
		first.TimeWait = 0.5f;
		// Both spots are named Water, which matches the sponge's nameTarget.
		var spots = new[] { Spot(-1, 1), Spot(1, 1) };
		// ItemFirst brings the sponge into play after TimeWait, 0.5 s, which is well inside this 2
		// s wait of 120 frames.
		Until(() => sponge.gameObject.activeSelf, 2);
		Console.WriteLine("the sponge comes into play");
		Mouse(sponge.transform.position);
		Input.PressButton();
		PlayerLoop.Frame();
		foreach (var spot in spots)
		{
			Mouse(spot.transform.position);
			// A destroyed spot compares equal to null, so this waits up to 5 s for the sponge to
			// wash the spot away.
			Until(() => spot == null, 5);
			Console.WriteLine(spot == null ? "a spot is washed away at " + Time.time.ToString("0.00") + " s" : "a spot is still there");
		}
		PlayerLoop.Frame();
		Input.ReleaseButton();
		Until(() => sponge.transform.position == new Vector3(-4, -3, 0), 2);
		Console.WriteLine("the sponge is home at " + sponge.transform.position + ", collider " + (sponge.collider2D.enabled ? "on" : "off"));
		Until(() => next.gameObject.activeSelf, 2);
		Console.WriteLine("the towel " + (next.gameObject.activeSelf ? "comes into play, collider " + (next.collider2D.enabled ? "on" : "off") : "is not in play"));
		PlayerLoop.Run(3);
		Console.WriteLine("end settings: in-app ads " + inApp.AdOpenEnd + "/" + inApp.FullAdsEnd);
	}

	/// <summary>
	/// Tools start inactive so that callers can set their fields before Awake runs.
	/// </summary>
	static GameObject Tool(string name, float x, float y)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<DrapItem>();
		return o;
	}

	static GameObject Spot(float x, float y)
	{
		var o = new GameObject("Water");
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<BoxCollider2D>();
		return o;
	}

	/// <summary>
	/// Converts world units to screen pixels at 60 per unit around (500, 300), so the sponge at
	/// (-4, -3) is pressed at (260, 120).
	/// </summary>
	static void Mouse(Vector3 world) { Input.mousePosition = new Vector3(500 + world.x * 60, 300 + world.y * 60, 0); }

	/// <summary>
	/// Checks done before each frame and runs at most seconds times 60 frames, so 2 s gives 120; if
	/// done already holds, no frame runs.
	/// </summary>
	static void Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			PlayerLoop.Frame();
	}
}
