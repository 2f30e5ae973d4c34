/*
 * Tests the makeover items, eye actions, hints and photo by sending the messages that buttons and
 * animation events would send, then running frames or seconds. The four sprites are distinct
 * objects, so Assert.Same shows which index was applied. Im builds an ItemManager with four layer
 * entries: Tren, Duoi, a null, and None. Act shares one check for the three eye actions, which
 * differ only in their wiring.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using T = LayerCustom.Type;

// The makeover items, eyes, hints and the photo.
public class MakeoverTests : Scene
{
	static Sprite S() => Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(.5f, .5f));
	Sprite[] s = { S(), S(), S(), S() };
	GameObject ui;
	ItemManager tpl, iris;
	Play1Control p;

	LayerCustom L(T t, int i) => new LayerCustom { type = t, mysprite = s[i] };
	static SpriteRenderer R(Component c) => c.GetComponent<SpriteRenderer>();

	ItemManager Im(string n, GameObject layer = null, bool awake = false)
	{
		var o = Obj(n);
		Add<SpriteRenderer>(o);
		var m = Add<ItemManager>(o, x => { x.imgs = new[] { L(T.Tren, 0), L(T.Duoi, 1), null, L(T.None, 3) }; x.OJToSetLayer = layer; x.CheckSpriteAwake = awake; });
		o.SetActive(true);
		return m;
	}

	/// <summary>
	/// Sends ChangeModel from a new button object, as a click would.
	/// </summary>
	static void Choose(ItemManager m, int i) => Add<ChangeModelWithIndex>(new GameObject("B"), c => { c.Model = m; c.index = i; }).gameObject.SendMessage("ChangeModel");

	[Fact]
	public void ChoosingAnItemShowsSavesAndLayersIt()
	{
		var face = Im("Face");
		R(face).sortingOrder = 5;
		var hair = Im("Hair", face.gameObject);
		hair.ChildOJ = Im("Shade");
		hair.SoundEff = BG;
		hair.EffManager = Add<EffDoneAction>(hair.gameObject, e => e.effs = new[] { new GameObject("Eff") });
		Choose(hair, 1);
		Assert.Same(s[1], R(hair).sprite);
		// The Duoi entry puts the hair one below the face's order 5.
		Assert.Equal(4, R(hair).sortingOrder);
		// The chosen index is saved under the object's name and passed on to ChildOJ.
		Assert.Equal(1, PlayerPrefs.GetInt("Hair"));
		Assert.Equal(1, hair.ChildOJ.index);
		Assert.Same(s[0], R(face).sprite);
		Assert.Same(BG.audioFinishAction, BG.audio.clip);
		Assert.NotNull(GameObject.Find("Eff(Clone)"));
		hair.AutoChangeWithIndex(1);
		Assert.False(R(hair).enabled);
		// Index 3 is of type None and clears the face's sprite.
		Choose(hair, 3);
		Assert.Null(R(face).sprite);
		// A new Hair with CheckSpriteAwake set restores the saved index 3 after one frame.
		var back = Im("Hair", face.gameObject, true);
		Frames(1);
		Assert.Same(s[3], R(back).sprite);
		hair.AutoChange();
		Assert.Same(s[0], R(hair).sprite);
		Assert.Same(s[0], R(face).sprite);
		// Tren puts the hair one above the face: 5 + 1 = 6.
		Assert.Equal(6, R(hair).sortingOrder);
	}

	[Fact]
	public void PausedChoosingChangesNothing()
	{
		var hair = Im("Hair");
		// With the game paused, neither the button nor AutoChange changes anything.
		Time.timeScale = 0;
		Choose(hair, 1);
		hair.AutoChange();
		Assert.Null(R(hair).sprite);
	}

	void Eye(bool busy)
	{
		p = Add<Play1Control>(new GameObject("P"));
		p.SetUsing(busy);
		iris = Im("Iris");
		iris.transform.position = new Vector3(2, 1);
		var u = Add<EyeUI>(ui = Box("EyeUI", -3), x => x.ScreenCurrentControl = p);
		tpl = Im("Eye");
		tpl.gameObject.SetActive(false);
		// The inactive template is what CreatEff copies as Eye(Clone).
		Add<EyeMove>(u.EyeActionEff = tpl.gameObject, m => { m.EyeControl = u; m.Target = iris.transform; });
		ui.SendMessage("CreatEff");
	}

	[Fact]
	public void EyeColourFliesToTheIrisThenChangesIt()
	{
		Eye(false);
		Assert.False(ui.collider2D.enabled);
		Assert.True(p.ItemIsUsing);
		Assert.Equal(1, tpl.index);
		var c = GameObject.Find("Eye(Clone)");
		PlayerLoop.Run(.75f);
		// (-.5, .5) is the midpoint of (-3, 0) and the iris at (2, 1).
		Assert.Equal(new Vector3(-.5f, .5f), c.transform.position);
		PlayerLoop.Run(.8f);
		// When the flight ends, the iris takes index 1, the UI and the flag are restored and the
		// copy is gone.
		Assert.Equal(1, iris.index);
		Assert.True(ui.collider2D.enabled);
		Assert.False(p.ItemIsUsing);
		Assert.True(c == null);
	}

	[Fact]
	public void WhileAnotherItemIsInUseNothingStarts()
	{
		Eye(true);
		Assert.True(ui.collider2D.enabled);
		Assert.Equal(0, tpl.index);
		Assert.Null(GameObject.Find("Eye(Clone)"));
	}

	// hold: the eye animator's state while the action runs.
	void Act<U, A>(int hold, Action<U, GameObject, Play1Control, Animator> su, Action<A, ItemManager, U> sa) where U : Component where A : Component
	{
		p = Add<Play1Control>(new GameObject("P"));
		var eye = Add<Animator>(new GameObject("Ani"));
		var t = Im("T");
		var act = Obj("Act");
		var u = Add<U>(ui = Box("UI"), x => su(x, act, p, eye));
		Add<A>(act, x => sa(x, t, u));
		ui.SendMessage("CreatAction");
		Assert.NotNull(GameObject.Find("Act(Clone)"));
		Assert.False(ui.collider2D.enabled);
		Assert.True(p.ItemIsUsing);
		Assert.Equal(hold, eye.GetInteger("state"));
		PlayerLoop.Run(.6f);
		Assert.Equal(1, t.index);
		Assert.True(ui.collider2D.enabled);
		Assert.False(p.ItemIsUsing);
		Assert.Equal(0, eye.GetInteger("state"));
		Assert.Null(GameObject.Find("Act(Clone)"));
	}

	[Fact]
	public void LensBrowEyelinerActionsChangeTheTarget()
	{
		Act<EyeColorUI, EyeColorAction>(0, (u, a, p, e) => { u.EyeColorAction = a; u.ScreenCurrentControl = p; }, (a, t, u) => { a.timeAction = .5f; a.EyeColor = t; a._EyeColorUI = u; });
		Act<EyeBrowUI, EyebrowAction>(0, (u, a, p, e) => { u.EyeBrowAction = a; u.ScreenCurrentControl = p; }, (a, t, u) => { a.timeAction = .5f; a.Eyebrow = t; a._EyeBrowUI = u; });
		// Only the eyeliner holds the eye animator in state 1.
		Act<EyelashBorderUI, EyelashBorderAction>(1, (u, a, p, e) => { u.EyelashBorderAction = a; u.ScreenCurrentControl = p; u.EyeAni = e; }, (a, t, u) => { a.timeAction = .5f; a.EyelashBorder = t; a._EyelashBorderUI = u; });
	}

	[Fact]
	public void TheEyeSitsTowardsThePointer()
	{
		var h = Obj("Head", 1, 1);
		var e = Obj("Eye", 1, 1, 0, h.transform);
		Add<EyeController>(e);
		e.SetActive(true);
		h.SetActive(true);
		Mouse(4, 5);
		Frames(1);
		// (.012, .016) is 0.02 along the unit direction (.6, .8) from the head at (1, 1) towards
		// (4, 5).
		Assert.Equal(new Vector3(1.012f, 1.016f), e.transform.position);
		Mouse(1, 1);
		Frames(1);
		Assert.Equal(new Vector3(1, 1), e.transform.position);
	}

	GameObject Hint(string name)
	{
		var nose = Obj("Nose");
		var tip = Obj("Tip", 0, 0, 0, nose.transform);
		nose.SetActive(true);
		// A press on the help box shows the first child of the object named nameTarget.
		Add<GetHelpWithName>(Box("Help", 3), h => h.nameTarget = name);
		Press(3, 0);
		return tip;
	}

	[Fact]
	public void PressShowsTheHintReleaseHidesIt()
	{
		var tip = Hint("Nose");
		Assert.True(tip.activeSelf);
		Release();
		Assert.False(tip.activeSelf);
	}

	[Fact]
	public void HintOfNoSuchObjectDoesNothing() => Assert.False(Hint("Lips").activeSelf);

	[Fact]
	public void PhotoShowsTheShotThenSavesItAsPng()
	{
		Directory.CreateDirectory("/mnt/sdcard");
		// Files written more than a second before the test starts are left out of the search
		// below.
		var t0 = DateTime.Now.AddSeconds(-1);
		var cam = Add<Camera>(new GameObject("Cam"));
		var g1 = Box("Gr1");
		var g2 = Box("Gr2");
		var k = Obj("Frame");
		var pop = Obj("Popup");
		Add<Animator>(k, a => a.SetInteger("state", 1));
		var cap = Add<Capture>(Obj("Cap"), c => { c.camera = cam; c.renderTexture = new RenderTexture(8, 6, 24); c.imgKhunghinh = Add<SpriteRenderer>(k); c.Khunghinh = k; c.eff = new GameObject("Eff"); c.popupFinish = pop; c.GrBT1 = g1; c.GrBT2 = g2; });
		cap.gameObject.SetActive(true);
		cap.gameObject.SendMessage("CaptureScreen");
		Assert.False(g1.activeSelf || g2.activeSelf);
		Assert.Same(BG.audioCap, BG.audio.clip);
		Assert.True(k.activeSelf);
		Assert.Equal(0, k.GetComponent<Animator>().GetInteger("state"));
		// (7, 5) is the top-right pixel of the 8 by 6 render texture.
		Assert.Equal(cam.backgroundColor, R(k.transform).sprite.texture.GetPixel(7, 5));
		cap.save();
		Assert.Same(BG.audioCapSucess, BG.audio.clip);
		Assert.NotNull(GameObject.Find("Eff(Clone)"));
		Assert.True(pop.activeSelf && g1.activeSelf && g2.activeSelf);
		Assert.False(k.activeSelf);
		// Exactly one new PNG file must have been written.
		var f = Directory.GetFiles("/mnt/sdcard", "*.png").Where(x => File.GetLastWriteTime(x) > t0).Single();
		var b = File.ReadAllBytes(f);
		File.Delete(f);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 8, 0, 0, 0, 6 }, b[..24]);
	}

	[Fact]
	public void ClosingThePhotoShowsTheGroupsUnlessPaused()
	{
		var g1 = Obj("Gr1");
		var gr = Obj("Frame");
		Add<Animator>(gr);
		Add<CloseCapture>(gr, c => { c.gr = gr; c.gr_button1 = g1; c.gr_button2 = g1; });
		gr.SetActive(true);
		gr.SendMessage("RunAniClose");
		// RunAniClose starts close state 1; CloseCap does nothing while the game is paused.
		Assert.Equal(1, gr.GetComponent<Animator>().GetInteger("state"));
		Time.timeScale = 0;
		gr.SendMessage("CloseCap");
		Assert.True(gr.activeSelf && !g1.activeSelf);
		Time.timeScale = 1;
		gr.SendMessage("CloseCap");
		Assert.True(g1.activeSelf && !gr.activeSelf);
	}
}
