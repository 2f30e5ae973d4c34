/*
 * Tests for the salon tools. Each tool is made at its home position with Tool, its targets with
 * Box, and then it is pressed, moved over a target for a number of frames and released. A test
 * checks that the target fades by a fixed step each frame and then goes away, and that the finish
 * sound and an effect clone appear. It also checks that the tool's collider turns off, and that
 * after release and a wait the tool is home and the next item is active. The helpers Drag, Fin and
 * Done hold the parts these tests share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Dragging the tools and every step of the salon.
public class ToolTests : Scene
{
	[Fact]
	public void WashingFadesEachSpotThenTheNextToolComes()
	{
		var next = Tool<ActiveToPlay>("Tool2", 3, 3);
		var sponge = Tool<ClearWater>("Sponge", -3, 0);
		sponge.nameTarget = "Water";
		sponge.eff = new GameObject("Eff");
		sponge.TransformEff = sponge.transform;
		sponge.Parent = sponge.GetComponent<DrapItem>();
		sponge.NextItem = next;
		sponge.gameObject.SetActive(true);
		var spot1 = Box("Water", 1, 0);
		var spot2 = Box("Water", 1, 2);
		Frames(1);
		Press(-3, 0);
		Mouse(1, 0);
		// Twenty fade steps at 0.02 each leave an alpha of 1 - 0.4 = 0.6.
		Frames(21);
		Assert.Equal(1f - 0.02f * 20, spot1.GetComponent<SpriteRenderer>().color.a, 3);
		Frames(20);
		Assert.True(spot1 == null);
		Mouse(1, 2);
		Frames(40);
		Assert.True(spot2 == null);
		Assert.Same(BG.audioFinishAction, BG.audio.clip);
		Assert.NotNull(GameObject.Find("Eff(Clone)"));
		Assert.False(sponge.collider2D.enabled);
		Release();
		// The next tool appears only once the tool is released and the wait has passed.
		PlayerLoop.Run(1.2f);
		Assert.Equal(new Vector3(-3, 0, 0), sponge.transform.position);
		Assert.True(next.gameObject.activeSelf);
		Assert.False(sponge.collider2D.enabled);
	}

	static GameObject E() { return new GameObject("Eff"); }

	static DrapItem D(Component c) { return c.GetComponent<DrapItem>(); }

	static ActiveToPlay Next() { return Tool<ActiveToPlay>("Next", 3, 3); }

	static GetHelpWithName Help(string n) { return Add<GetHelpWithName>(Obj("G"), g => g.nameTarget = n); }

	static GameObject Hint(GameObject o) { return o.transform.GetChild(0).gameObject; }

	/// <summary>
	/// Counts every live transform with that name, so it counts both clones and targets still left.
	/// </summary>
	static int N(string name) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	// A target with a hidden hint as its first child.
	static GameObject Spot(string name, float x, float y, string tag = "Untagged")
	{
		var o = Box(name, x, y, tag);
		Obj("Hint", x, y, 0, o.transform);
		return o;
	}

	// Presses the tool at (-3, 0) and holds it at (x, y) for n trigger steps.
	static void Drag(float x, float y, int n)
	{
		Press(-3, 0);
		Mouse(x, y);
		// Runs one frame more than n; eye cream held for 20 steps at 0.02 each reads 0.6.
		Frames(n + 1);
	}

	static float A(GameObject o) { return o.GetComponent<SpriteRenderer>().color.a; }

	void Fin()
	{
		Assert.Same(BG.audioFinishAction, BG.audio.clip);
		Assert.NotNull(GameObject.Find("Eff(Clone)"));
	}

	// The tool goes home with its collider off and next comes wait s after the finish.
	static void Done(Component tool, Component next, float wait)
	{
		// Before release the next item must still be inactive.
		Assert.False(next.gameObject.activeSelf);
		Release();
		PlayerLoop.Run(wait);
		Assert.Equal(new Vector3(-3, 0, 0), tool.transform.position);
		Assert.False(tool.collider2D.enabled);
		Assert.True(next.gameObject.activeSelf);
	}

	[Fact]
	public void DraggingAToolLiftsItFollowsThePointerAndComesHome()
	{
		var s = Tool<DrapShower>("Shower", -3, 0);
		var d = s.GetComponent<DrapItem>();
		var r = s.GetComponent<SpriteRenderer>();
		var eye = Add<Animator>(Obj("Eye"));
		var child = Add<SpriteRenderer>(Obj("Head"));
		// up is the starting sprite, which is expected back on release; down is shown while the
		// tool is pressed.
		Sprite up = r.sprite = new Sprite(), down = new Sprite();
		d.Help1 = Obj("H1");
		d.Help2 = new[] { Obj("H2") };
		d.Shadow = new GameObject("Sh");
		d.layerDrapSub = 10;
		d.OJChild = new[] { child.gameObject };
		d.PlaySoundDrap = d.IsCloseEyeWhenDrap = d.ChangeSpriteOnMouseDown = true;
		d.audio_drap = new AudioClip();
		d.EyeAniamtor = eye;
		d.SpriteRenderChange = r;
		d.Sprite_Down = down;
		d.BoxSize_Down = Vector2.one;
		Add<ItemFirst>(Obj("F"), f => { f.itemFirst = s.GetComponent<ActiveToPlay>(); f.TimeWait = 2; }).gameObject.SetActive(true);
		// With TimeWait 2 the first tool is still inactive at 1.9 s, then active with its first
		// hint by 2.1 s.
		PlayerLoop.Run(1.9f);
		Assert.False(s.gameObject.activeSelf);
		PlayerLoop.Run(.2f);
		Assert.True(d.Help1.activeSelf);
		s.transform.position = new Vector3(-2, 1, 0);
		// ActiveVoisen is sent after the move to (-2, 1), and that is where the tool is expected
		// to return.
		s.gameObject.SendMessage("ActiveVoisen");
		Press(-2, 1);
		Assert.False(d.Help1.activeSelf);
		Assert.True(d.Help2[0].activeSelf);
		Assert.False(d.Shadow.activeSelf);
		Assert.Equal(10, r.sortingOrder);
		Assert.Equal(10, child.sortingOrder);
		Assert.Same(d.audio_drap, d.audio.clip);
		Assert.True(d.audio.isPlaying);
		Assert.Equal(1, eye.GetInteger("state"));
		Assert.Same(down, r.sprite);
		Mouse(1, 2);
		Frames(1);
		Assert.Equal(new Vector3(1, 2, 0), s.transform.position);
		Release();
		Assert.Same(up, r.sprite);
		Assert.False(d.collider2D.enabled);
		// The collider stays off after release, so the later press is expected to change nothing.
		// After one second the tool is home again with its collider, shadow and hint back.
		Frames(30);
		Press(s.transform.position.x, s.transform.position.y);
		PlayerLoop.Run(1);
		Assert.Equal(new Vector3(-2, 1, 0), s.transform.position);
		Assert.True(d.collider2D.enabled && d.Shadow.activeSelf && d.Help1.activeSelf);
		Assert.Equal(0, child.sortingOrder + r.sortingOrder);
	}

	// The eye cream and the body cream share their fields and their finish.
	static ClearWater Cream(dynamic c)
	{
		var next = Tool<ClearWater>("Sponge", 3, 3);
		D(next).Help2 = new[] { Obj("H") };
		c.eff = E();
		c.TransformEff = c.transform;
		c.drap = D(c);
		c.NextItem = next.gameObject;
		c.Activelater = Add<ActiveToPlay>(Obj("L"));
		c.Gr_watereff = Obj("W");
		c.gameObject.SetActive(true);
		return next;
	}

	void Creamed(dynamic c, ClearWater next)
	{
		Fin();
		Assert.True(c.Gr_watereff.activeSelf);
		Done(c, next, 1.1f);
		// Once finished, the cream's Activelater becomes the sponge's NextItem.
		Assert.Same(c.Activelater, next.NextItem);
	}

	[Fact]
	public void EyeCreamFadesAndTheSpongeComesWithItsNextItem()
	{
		var c = Tool<ClearKemduong>("Cream", -3, 0);
		var next = Cream(c);
		var t = Box("Kemduongmat", 1, 0, "Kemduongmat");
		Drag(1, 0, 20);
		Assert.Equal(.6f, A(t), 3);
		Frames(32);
		Assert.True(t == null);
		Creamed(c, next);
	}

	[Fact]
	public void BodyCreamTakesItsHintsAndClearsTheSpongesFirstHint()
	{
		var c = Tool<ClearKemduongthe>("Cream", -3, 0);
		c.Help = new[] { Obj("A"), Obj("B") };
		var next = Cream(c);
		var t = Box("Kemduongthe1", 1, 0, "Kemduongthe");
		// A second target with the same tag lies under the first.
		Box("Kemduongthe2", 1, 0, "Kemduongthe");
		Drag(1, 0, 20);
		Assert.Equal(.6f, A(t), 3);
		Frames(32);
		Assert.True(c.Help[0] == null && c.Help[1] == null);
		Creamed(c, next);
		Assert.Null(D(next).Help2[0]);
	}

	[Fact]
	public void FrecklesFadeSlowlyThenTheNextToolComes()
	{
		var c = Tool<ClearTannhan>("Pen", -3, 0);
		var next = Next();
		c.nameTarget = "Tan";
		c.Parent = D(c);
		c.NextItem = next;
		c.eff = E();
		c.gameObject.SetActive(true);
		var t = Box("Tan", 1, 0);
		Drag(1, 0, 20);
		// 0.9 after 20 steps means 0.005 per step, so this target needs far more frames before it
		// goes.
		Assert.Equal(.9f, A(t), 3);
		Frames(121);
		Assert.True(t == null);
		Fin();
		Done(c, next, 1);
	}

	[Fact]
	public void LooseHairsFadeWithAHairEffectOnceASecond()
	{
		var c = Tool<ClearTocroi>("Tweezer", -3, 0);
		var next = Next();
		c.NameTarget = "Hair";
		c.eff = E();
		c.effTocroi = new GameObject("Fx");
		c.Parent = c.gameObject;
		c.SoundPlay = BG;
		c.NextItem = next;
		c.gameObject.SetActive(true);
		var h = Box("Hair", 1, 0);
		Box("Hair", 1, 2);
		Drag(1, 0, 30);
		// 0.55 after 30 steps means 0.015 per step; one hair effect has been made during the first
		// second.
		Assert.Equal(.55f, A(h), 3);
		Assert.Equal(1, N("Fx(Clone)"));
		Frames(11);
		Assert.True(h == null);
		Mouse(1, 2);
		Frames(43);
		Assert.Equal(2, N("Fx(Clone)"));
		Fin();
		Done(c, next, 1);
	}

	[Fact]
	public void SpotsFadeAndShowTheNextSpotsHint()
	{
		var c = Tool<Chuabenh>("Pen", -3, 0);
		var next = Next();
		var a = Spot("Spot", 1, 0);
		var b = Spot("Spot", 1, 2);
		c.NameTarget = "Spot";
		c.myDrap = D(c);
		c.eff = E();
		c.NextItem = next;
		c.GetHelp = Help("Spot");
		c.gameObject.SetActive(true);
		Drag(1, 0, 10);
		// 0.7 after 10 steps means 0.03 per step. The finished spot is renamed Mun_done and
		// destroyed, and the next spot's hint is shown.
		Assert.Equal(.7f, A(a), 3);
		Frames(14);
		Assert.Equal("Mun_done", a.name);
		Assert.True(a == null && Hint(b).activeSelf);
		Mouse(1, 2);
		Frames(27);
		Fin();
		Done(c, next, 1.1f);
	}

	[Fact]
	public void SqueezedSpotsGoWithASoundThenTheNextToolComes()
	{
		var c = Tool<Nanmun>("Pin", -3, 0);
		var next = Next();
		c.Parent = c.gameObject;
		c.eff = E();
		c.PosEff = c.transform;
		c.SoundPlay = BG;
		c.nextItem = next;
		c.gameObject.SetActive(true);
		var m = Box("Mun", 1, 0);
		Drag(1, 0, 30);
		// 0.7 after 30 steps means 0.01 per step.
		Assert.Equal(.7f, A(m), 3);
		Frames(32);
		Fin();
		Done(c, next, 1);
	}

	[Fact]
	public void AcneCreamMarksEachSpotDoneAndShowsTheNextHint()
	{
		var c = Tool<Lammomun>("Tube", -3, 0);
		var next = Next();
		var a = Spot("Mun", 1, 0);
		var b = Spot("Mun", 1, 2);
		Hint(a).SetActive(true);
		c.nameTarget = "Mun";
		c.ImgMunDone = new Sprite();
		c.myDrap = D(c);
		c.NextItem = next;
		c.GetHelp = Help("Mun");
		c.gameObject.SetActive(true);
		Drag(1, 0, 50);
		// 0.75 after 50 steps means 0.005 per step. This spot is not destroyed: it is expected to
		// be renamed Vetdo with full alpha and the done sprite.
		Assert.Equal(.75f, A(a), 3);
		Frames(51);
		Assert.Equal("Vetdo", a.name);
		Assert.Equal(1, A(a));
		Assert.Same(c.ImgMunDone, a.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Hint(a).activeSelf);
		Assert.True(Hint(b).activeSelf);
		Mouse(1, 2);
		Frames(103);
		Done(c, next, 1.1f);
	}

	[Fact]
	public void BrowHairsGoOnePerPointFourSecondsThenTheGroupMoves()
	{
		var c = Tool<ClearLongmayroi>("Brush", -3, 0);
		var g = Add<TweenManager>(Obj("Gr"), t => t.NewPosition = new Vector3(0, 5, 0));
		g.gameObject.SetActive(true);
		c.nameClear = "Brow";
		c.eff = E();
		c.TransformEff = c.transform;
		c.drap = D(c);
		c.effLongmayroi = new GameObject("Fx");
		c.SoundPlay = BG;
		c.FinishGR = true;
		c.CurrentGR = g.gameObject;
		c.NextGR = Obj("Gr2");
		c.gameObject.SetActive(true);
		Box("Brow", 1, 0);
		// Two hairs lie on one point; after 22 frames one is gone with one effect, and after four
		// more frames the second effect appears.
		Box("Brow", 1, 0);
		Drag(1, 0, 1);
		Frames(22);
		Assert.Equal(1, N("Brow"));
		Assert.Equal(1, N("Fx(Clone)"));
		Frames(4);
		Assert.Equal(2, N("Fx(Clone)"));
		Fin();
		// NextGR stands in as the next item, and the current group is expected to tween to (0, 5,
		// 0) a second later.
		Done(c, c.NextGR.transform, 1.1f);
		PlayerLoop.Run(1);
		Assert.Equal(new Vector3(0, 5, 0), g.transform.position);
	}

	[Fact]
	public void StrayBrowHairsGoAtATouchThenTheTipIsDone()
	{
		var p = Tool<ActiveToPlay>("Tweezer", -3, 0);
		var next = Next();
		// The tip is a child of the tweezer and has its own collider. Touching a stray hair
		// removes it at once, and the tip is destroyed when the work is done.
		var c = Add<CreatEffLongmay>(Obj("Tip", -3, 0, 0, p.transform), e => { e.effParticles = new GameObject("Fx"); e.NextItem = next; e.eff = E(); e.Parent = p.gameObject; });
		Add<BoxCollider2D>(c.gameObject).gameObject.SetActive(true);
		Box("Brow", 1, 0, "longmay");
		var h = Box("Longmayroi", 1, 0);
		Box("Longmayroi", 1, 2);
		p.gameObject.SetActive(true);
		Drag(1, 0, 1);
		Assert.True(h == null);
		Frames(59);
		Assert.Equal(1, N("Fx(Clone)"));
		Frames(2);
		Assert.Equal(2, N("Fx(Clone)"));
		Mouse(1, 2);
		Frames(3);
		Fin();
		Assert.True(next.gameObject.activeSelf && c == null);
		Release();
		PlayerLoop.Run(1);
		Assert.Equal(new Vector3(-3, 0, 0), p.transform.position);
	}
}
