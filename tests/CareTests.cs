/*
 * Tests the care steps by running them through the player loop. Each test builds tools and targets
 * in code, moves the pointer, presses or releases the button and runs frames or seconds. It then
 * checks which objects are shown, hidden or destroyed, where the tools end up, which sounds play
 * and which effects are cloned. Played and Done check the shared BG sound object. The fields fx,
 * k, girl, boy and pc must be set by a test before Food or Trash reads them.
 */
using UnityEngine;
using Xunit;

// The care steps, feeding and sorting the garbage.
public class CareTests : Scene
{
	EffDoneAction fx;
	Control5 k;
	SoundEffect girl, boy;
	Play3Control pc;

	static GameObject G(string n) => new GameObject(n);
	static Vector3 V(float x, float y) => new Vector3(x, y, 0);
	static void Pos(Component c, float x, float y) => Assert.Equal(V(x, y), c.transform.position);
	static void Run(float s) => PlayerLoop.Run(s);
	/// <summary>
	/// Moves the pointer, then runs n frames, two by default, so that a held tool can follow it.
	/// </summary>
	static void To(float x, float y, int n = 2) { Mouse(x, y); Frames(n); }
	/// <summary>
	/// Runs one frame first, then presses on the tool and moves it to the target.
	/// </summary>
	static void Drag(float x, float y, float tx, float ty) { Frames(1); Press(x, y); To(tx, ty); }
	/// <summary>
	/// Instantiate appends (Clone) to the copy's name, so this finds an active effect copy.
	/// </summary>
	static GameObject Clone(string n) => GameObject.Find(n + "(Clone)");
	static void On(params GameObject[] os) { foreach (var o in os) Assert.True(o.activeSelf); }
	static void Off(params GameObject[] os) { foreach (var o in os) Assert.False(o.activeSelf); }
	/// <summary>
	/// This uses Object ==, so a destroyed object also counts as null.
	/// </summary>
	static void No(params Object[] os) { foreach (var o in os) Assert.True(o == null); }
	/// <summary>
	/// Has one effect named Eff, so a played effect shows up as Eff(Clone).
	/// </summary>
	static EffDoneAction Fx() => Add<EffDoneAction>(G("FX"), e => e.effs = new[] { G("Eff") });
	/// <summary>
	/// The aniNext animator starts disabled, and Done asserts that it has been enabled.
	/// </summary>
	static FinishScreen Fin() => Add<FinishScreen>(G("Fin"), f => f.aniNext = Add<Animator>(G("A"), a => a.enabled = false));
	/// <summary>
	/// Hides the target's renderer and returns its collider.
	/// </summary>
	static Collider2D Eye(float x, float y) { var o = Box("T", x, y); o.renderer.enabled = false; return o.collider2D; }
	static int State(Animator a) => a.GetInteger("state");

	/// <summary>
	/// Stops the sound after the check, so the next Played call must see a new play.
	/// </summary>
	void Played() { Assert.Same(BG.audioFinishAction, BG.audio.clip); Assert.True(BG.audio.isPlaying); BG.audio.Stop(); }
	void Done(FinishScreen f) { Assert.True(f.aniNext.enabled); Assert.Same(BG.audioFinishScreen, BG.audio.clip); }

	[Fact]
	public void SoapFadesUnderTheToolThenTheNextGroupShows()
	{
		var b = Tool<ClearBubble>("Brush", -3, 0);
		GameObject w = Obj("W"), h = G("H"), d = G("D"), n = Obj("N"), g = G("G");
		b.TagClean = "Soap"; b.grWater = w; b.HelpTarget = h; b.Dirty = d; b.Parent = b.GetComponent<DrapItem>(); b.SoundPlay = BG;
		b.effManager = Fx(); b.Transformeff = b.transform; b.NextGr = n; b.CurrentGr = g;
		b.gameObject.SetActive(true);
		// The soap sits at (1, 0) and is tagged Soap, which matches TagClean.
		var s = Add<SoapDestroy>(Box("S", 1, 0, "Soap"));
		Drag(-3, 0, 1, 0);
		No(d);
		Off(h);
		// Moving off the soap to (4, 0) must not fade it out.
		To(4, 0);
		Assert.False(s.IsDestroy);
		// The 40 frames back over the soap fade it out, show grWater and clone the effect.
		To(1, 0, 40);
		No(s);
		On(w);
		Played();
		Assert.NotNull(Clone("Eff"));
		Release();
		// After release, 1.1 s takes the brush home, shows NextGr and destroys CurrentGr.
		Run(1.1f);
		Pos(b, -3, 0);
		On(n);
		No(g);
	}

	static Paint Canvas()
	{
		var p = Add<Paint>(Obj("Face"));
		// The 20 by 20 sprite gives the 400 pixels that CheckPixel measures.
		p.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(20, 20), new Rect(0, 0, 20, 20), new Vector2(.5f, .5f));
		p.gameObject.SetActive(true);
		return p;
	}

	static ClearMatla Mask(float x, Paint p, Texture2D t)
	{
		var m = Tool<ClearMatla>("Mask", x, 0);
		m.MyPaint = p; m.PositionBegin = m.transform; m.RectPaint = 1; m.R = 15; m.TargetTexture = t;
		// A null texture picks Clear mode; otherwise the mask draws the given texture.
		m.myType = t == null ? ClearMatla.PaintType.Clear : ClearMatla.PaintType.Draw;
		return m;
	}

	[Fact]
	public void MaskIsPaintedThenWashedOff()
	{
		var p = Canvas();
		var t = new Texture2D(20, 20);
		// i % 20 gives x and i / 20 gives y, so i = 21 fills (1, 1) and all 400 pixels turn white.
		for (int i = 0; i < 400; i++)
			t.SetPixel(i % 20, i / 20, Color.white);
		var c = Mask(3, p, null);
		GameObject v = G("V"), ew = Obj("EW"), gw = Obj("GW"), cg = G("CG"), ng = Obj("NG");
		c.effWater = ew; c.Gr_water = gw; c.FinishGr = true; c.CurrentGR = cg; c.NextGr = ng; c.ParticlesFinish = G("P2");
		var d = Mask(-3, p, t);
		d.VetBanFace = v; d.Next = c.GetComponent<ActiveToPlay>(); d.ParticlesFinish = G("P1");
		d.gameObject.SetActive(true);
		Drag(-3, 0, .1f, .1f);
		Release();
		// A short drag leaves partial cover, between 1 and 98, and release sets the paint type
		// back to Default.
		Assert.InRange(p.CheckPixel(), 1, 98);
		Assert.Equal(Paint.PaintType.Default, p.myType);
		Run(1.1f);
		// The second drag reaches the centre, finishes the drawing and destroys VetBanFace, and
		// the clear mask comes into play.
		Drag(-3, 0, 0, 0);
		Assert.Equal(Color.white, p.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(0, 0));
		No(v);
		Assert.NotNull(Clone("P1"));
		Played();
		On(c.gameObject);
		Release();
		Run(1);
		Pos(d, -3, 0);
		// The clear mask wipes the face back to 0 and swaps effWater for Gr_water.
		Drag(3, 0, 0, 0);
		Assert.Equal(0, p.CheckPixel());
		Off(ew);
		On(gw);
		Played();
		Assert.NotNull(Clone("P2"));
		Release();
		// FinishGr is set, so CurrentGR goes and NextGr shows.
		Run(1.1f);
		No(cg);
		On(ng);
		Pos(c, 3, 0);
	}

	[Fact]
	public void DisabledMaskOnlyClicks()
	{
		var p = Canvas();
		var m = Mask(-3, p, new Texture2D(20, 20));
		// With the component disabled, the drag only plays the click sound.
		m.enabled = false;
		m.gameObject.SetActive(true);
		var s = Add<Sound>(Obj("BG"), x => x.audioClick = new AudioClip());
		s.gameObject.SetActive(true);
		Drag(-3, 0, 0, 0);
		Assert.True(s.audio.isPlaying && s.audio.clip == s.audioClick);
		Assert.Equal(Paint.PaintType.Default, p.myType);
	}

	[Fact]
	public void CucumberOnBothEyesThenTheNextGroup()
	{
		var c = Tool<DrapCucumber>("Slice", -3, 0);
		GameObject h = G("H"), q = G("Q"), cg = G("CG"), ng = Obj("NG");
		c.TargetEye1 = Eye(1, 0); c.TargetEye2 = Eye(1, 3); c.Help1 = h; c.Help2 = G("H2"); c.Quangtham = q;
		c.SoundPlay = BG; c.EffManager = Fx(); c.TransformEff = c.transform; c.CurrentGr = cg; c.NextGr = ng;
		// layerDrapSub is the sorting order used while dragging; the last assert expects it back
		// at 0.
		var dr = c.GetComponent<DrapItem>(); dr.layerDrapSub = 5; dr.GrButtonSetting = G("GS");
		c.gameObject.SetActive(true);
		Drag(-3, 0, 1, 0);
		Played();
		No(h);
		// The first eye's collider goes off, but its renderer stays on.
		Assert.False(c.TargetEye1.enabled);
		Assert.True(c.TargetEye1.renderer.enabled);
		To(1, 3);
		Played();
		Release();
		Run(1);
		Pos(c, -3, 0);
		Run(3);
		// Three more seconds remove Quangtham and both eye targets.
		No(q, c.TargetEye1, c.TargetEye2);
		Played();
		Assert.NotNull(Clone("Eff"));
		Run(1.1f);
		On(ng, dr.GrButtonSetting);
		No(cg);
		Assert.Equal(0, c.renderer.sortingOrder);
	}

	Duachuot Cuc()
	{
		var d = Tool<Duachuot>("Cuc", -3, 0);
		d.HelpBegin = G("HB"); d.HelpEnd1 = Obj("H1"); d.HelpEnd2 = Obj("H2"); d.Target1 = Eye(1, 0); d.Target2 = Eye(1, 3);
		d.firework = G("Fw"); d.EffPos = d.transform; d.FinishScreen = Fin(); d.SoundPlay = BG; d.EyeAni = Add<Animator>(G("Eye"));
		d.gameObject.SetActive(true);
		return d;
	}

	[Fact]
	public void CucumberOnBothEyesFinishesTheScreen()
	{
		var d = Cuc();
		Frames(1);
		// The pointer rests on the slice for one frame without a press, which swaps HelpBegin for
		// the end hints.
		To(-3, 0, 1);
		Off(d.HelpBegin);
		On(d.HelpEnd1, d.HelpEnd2);
		Drag(-3, 0, 1, 3);
		// On the second eye the eye animator is in state 1, and it goes back to 0 once both eyes
		// are done.
		Assert.Equal(1, State(d.EyeAni));
		Assert.False(d.Target2.enabled);
		Assert.True(d.Target2.renderer.enabled);
		No(d.HelpEnd2);
		To(1, 0);
		Assert.Equal(0, State(d.EyeAni));
		Played();
		Assert.NotNull(Clone("Fw"));
		Release();
		Run(3);
		Pos(d, -3, 0);
		No(d.Target1, d.Target2);
		Done(d.FinishScreen);
	}

	[Fact]
	public void EarlyReleaseBringsTheBeginHintBack()
	{
		var d = Cuc();
		Drag(-3, 0, 1, 0);
		Release();
		// After an early release the collider is off, and HelpBegin returns within 0.99 s.
		Assert.False(d.collider2D.enabled);
		Off(d.HelpBegin, d.HelpEnd2);
		Run(.99f);
		On(d.HelpBegin);
	}

	[Fact]
	public void CreamBoxRunsItsAnimationThenTheNextItem()
	{
		var k = Tool<DrapHopKem>("Box", -3, 0);
		var an = Add<Animator>(k.gameObject);
		var nx = Add<ActiveToPlay>(Obj("Next"));
		k.GetComponent<DrapItem>().layerDrapSub = 5; k.FaceTarget = Box("Face", 1, 0).collider2D; k.PosFixToRunAnimation = V(0, -1);
		k.Bubble = new[] { Obj("B"), Obj("B"), Obj("B"), Obj("B") }; k.NextItem = nx; k.Particles = G("P"); k.audioeff = new AudioClip();
		k.gameObject.SetActive(true);
		Drag(-3, 0, 1, 0);
		// A drop on the face snaps the box to PosFixToRunAnimation at (0, -1) and starts animator
		// state 1.
		Pos(k, 0, -1);
		Assert.Equal(1, State(an));
		for (int i = 1; i < 5; i++)
			k.gameObject.SendMessage("Show" + i);
		On(k.Bubble);
		Assert.True(k.audio.isPlaying && k.audio.clip == k.audioeff);
		k.gameObject.SendMessage("CreatEffDoneAction");
		Played();
		Pos(Clone("P").transform, 1, 0);
		// The sorting order stays at layerDrapSub, 5, until FinishAnimation.
		Assert.Equal(5, k.renderer.sortingOrder);
		k.gameObject.SendMessage("FinishAnimation");
		Assert.Equal(0, k.renderer.sortingOrder);
		On(nx.gameObject);
	}

	[Fact]
	public void PowderAfterFiveSecondsOfContactFinishes()
	{
		var p = Tool<DrapPhan>("Puff", -3, 0);
		p.Target = Box("Face", 1, 0).collider2D; p.ControlFinish = Fin(); p.effPhan = Obj("E");
		p.gameObject.SetActive(true);
		Drag(-3, 0, 1, 0);
		// effPhan shows only while the puff is over the face.
		On(p.effPhan);
		To(-1, 2);
		Off(p.effPhan);
		To(1, 0, 1);
		// After five seconds back on the face, the screen finishes.
		Run(5);
		Done(p.ControlFinish);
		Off(p.effPhan);
		Release();
		Run(1);
		Pos(p, -3, 0);
	}

	[Fact]
	public void RubbingTheOintmentGrowsFadesThenTheNextControl()
	{
		var o = Obj("Cream");
		o.transform.localScale = new Vector3(.95f, .95f, 1);
		Add<SpriteRenderer>(o);
		Add<BoxCollider2D>(o);
		var nx = Add<ActiveToPlay>(Obj("Next"));
		var h = G("H");
		Add<DrapThuoc>(o, x => { x.Help = h; x.particles = G("P"); x.NextControl = nx; });
		o.SetActive(true);
		// Alternates x between 0 and 0.2, one frame each: i = 0 gives (0, .1) and i = 1 gives (.2,
		// .1).
		void Rub(int n) { for (int i = 0; i < n; i++) To(i % 2 * .2f, .1f, 1); }
		// Forty rubs hide the hint, grow the scale from 0.95 to at least 1 and start the fade.
		Rub(40);
		Off(h);
		Assert.True(o.transform.localScale.x >= 1);
		Assert.InRange(o.GetComponent<SpriteRenderer>().color.a, .5f, .99f);
		// Releasing brings the hint back; 150 more rubs then remove the cream and the hint.
		Release();
		On(h);
		Rub(150);
		Played();
		No(o, h);
		Assert.NotNull(Clone("P"));
		On(nx.gameObject);
	}

	[Fact]
	public void ItemDroppedInTheDustbinThenTheBinLeaves()
	{
		var bin = Box("Bin", 1, -6, "Dustbin");
		var an = Add<Animator>(bin);
		// The bin's Awake keeps (1, -6) as its default position, and the bin jumps to (1, 0) at
		// once.
		Add<TweenManager>(bin, m => m.NewPosition = V(1, 0)).MoveToNewPosition(false);
		var nx = Add<ActiveToPlay>(Obj("Next"));
		var c = Tool<CleanItem>("Cup", -3, 0);
		c.GetComponent<DrapItem>().layerDrapSub = 5; c.TagTarget = "Dustbin"; c.IsFinalDust = true; c.DustbinAni = an;
		c.effDrap = G("E"); c.audioOverlap = new AudioClip(); c.NextItemActive = nx;
		c.gameObject.SetActive(true);
		Drag(-3, 0, 1, 0);
		// A drop on the bin makes the cup its child and drops the cup to sorting order 0.
		Assert.Same(bin.transform, c.transform.parent);
		Assert.Equal(0, c.renderer.sortingOrder);
		Assert.Same(c.audioOverlap, c.audio.clip);
		Assert.NotNull(Clone("E"));
		Run(.85f);
		// After 0.85 s the cup is near y 2 and has turned 720 degrees.
		Assert.Equal(2, c.transform.position.y, 1);
		Assert.Equal(720, c.transform.rotation.eulerAngles.z);
		Run(.9f);
		// The cup lands at (1, .15) at scale 0.7, and the bin animator goes to state 2.
		Pos(c, 1, .15f);
		Assert.Equal(.7f, c.transform.localScale.x, 3);
		No(Clone("E"));
		Assert.Equal(2, State(an));
		Release();
		Run(2.6f);
		// The bin tweens back to its default position, and the next item comes into play.
		Pos(bin.transform, 1, -6);
		On(nx.gameObject);
	}

	DrapFood Food()
	{
		var o = Obj("Food");
		Add<SpriteRenderer>(o);
		Add<BoxCollider2D>(o);
		Add<AudioSource>(o);
		// Reads the girl, boy, fx and k fields, which the test sets first.
		var f = Add<DrapFood>(o, x => { x.SoundPlayGirl = girl; x.SoundPlayBoy = boy; x.EffManager = fx; x.audioEatting = new AudioClip(); x.Control = k; });
		o.SetActive(true);
		return f;
	}

	static SoundEffect Voice() => Add<SoundEffect>(G("V"), s => s.audioFinishAction = new AudioClip());
	/// <summary>
	/// Mouth i sits at x = 3i - 7, so mouth 1 is at -4 and mouth 4 is at 5, all at y 3.
	/// </summary>
	static Animator Mouth(int i) => Add<Animator>(Box("MouthChar" + i, i * 3 - 7, 3, "MouthTarget"));

	[Fact]
	public void FeedingAllFourFinishesTheScreen()
	{
		girl = Voice(); boy = Voice(); fx = Fx(); k = Add<Control5>(G("C"), c => c.ControlFinish = Fin());
		// The null at index 0 lets m[i] match MouthChar i.
		var m = new[] { null, Mouth(1), Mouth(2), Mouth(3), Mouth(4) };
		// The pointer is placed first, so the new food follows it; a release away from every mouth
		// destroys the food.
		Mouse(0, -3);
		var f = Food();
		Frames(1);
		Pos(f, 0, -3);
		Release();
		No(f);
		f = Food();
		// (-1, 3) is mouth 2, since 2 * 3 - 7 = -1.
		To(-1, 3);
		Assert.True(k.Char2_Eaten && f.audio.isPlaying);
		Assert.False(m[2].collider2D.enabled);
		Assert.Equal(1, State(m[2]));
		Run(3);
		No(f);
		Assert.True(m[2].collider2D.enabled && girl.audio.isPlaying);
		Assert.Equal(0, State(m[2]));
		Assert.NotNull(Clone("Eff"));
		var d = Tool<Drink>("Cup", -3, -3);
		Add<Animator>(d.gameObject);
		// PosFix1 (-4, 2) is just below mouth 1 at (-4, 3).
		d.Parent = d.gameObject; d.Control = k; d.PosFix1 = V(-4, 2); d.SoundPlay = BG; d.EffManager = fx;
		d.gameObject.SetActive(true);
		Drag(-3, -3, -4, 3);
		Pos(d, -4, 2);
		Assert.Equal(1, State(m[1]));
		Run(3);
		Played();
		Assert.Equal(0, State(m[1]));
		Release();
		Run(1);
		Pos(d, -3, -3);
		Assert.True(d.collider2D.enabled);
		// Feeds mouths 3 and 4 at x 2 and 5, allowing 3.1 s each.
		for (int i = 3; i < 5; i++)
		{
			Food();
			Mouse(i * 3 - 7, 3);
			Run(3.1f);
		}
		Assert.False(boy.audio.isPlaying);
		Done(k.ControlFinish);
	}

	Collider2D[] Bins()
	{
		pc = Add<Play3Control>(G("PC"), p => p.ControlFinish = Fin());
		fx = Fx();
		// BinA is at (3, 0) and BinB is at (-3, 0).
		return new[] { Box("BinA", 3, 0).collider2D, Box("BinB", -3, 0).collider2D };
	}

	GarbageType Trash(float x, Collider2D bin)
	{
		var g = Tool<GarbageType>("Garbage", x, -3);
		g.Target = bin; g.Control = pc; g.effDrap = G("E"); g.audioeff = new AudioClip(); g.SoundPlay = BG; g.EffManager = fx;
		g.gameObject.SetActive(true);
		return g;
	}

	[Fact]
	public void SortingTheLastGarbageFinishesTheScreen()
	{
		var b = Bins();
		var g = Trash(0, b[0]);
		Trash(-5, b[1]);
		Drag(0, -3, 3, 0);
		// Sorting into its own bin renames the garbage Garbage_Done.
		Assert.Equal("Garbage_Done", g.name);
		Assert.Same(g.audioeff, g.audio.clip);
		Assert.NotNull(Clone("E"));
		Run(.7f);
		// After 0.7 s the garbage has risen to about y 1 and turned 720 degrees; 0.7 s more
		// destroys it.
		Assert.Equal(1, g.transform.position.y, 1);
		Assert.Equal(720, g.transform.rotation.eulerAngles.z);
		Run(.7f);
		No(g);
		Played();
		Assert.NotNull(Clone("Eff"));
		// The screen stays open while the second garbage is still unsorted.
		Assert.False(pc.ControlFinish.aniNext.enabled);
		Release();
		Drag(-5, -3, -3, 0);
		Run(1.5f);
		Done(pc.ControlFinish);
	}

	[Fact]
	public void AnotherBinIsIgnored()
	{
		// The garbage belongs to BinB, yet is dragged onto BinA.
		var g = Trash(0, Bins()[1]);
		Drag(0, -3, 3, 0);
		Assert.Equal("Garbage", g.name);
		Pos(g, 3, 0);
	}
}
