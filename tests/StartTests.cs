/*
 * Tests for the start-up components. Each test builds objects with the Scene helpers Obj and Add
 * and sets their fields, then activates them with On so their start-up code runs. It then advances
 * frames or player time and asserts on PlayerPrefs, object state and the ad fakes. The ad count is
 * read through static MyAdsManager calls, so ads shown earlier in a test change the expected
 * totals later in that test.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start: loading, remote settings, ads, back key, level select and menus.
public class StartTests : Scene
{
	/// <summary>
	/// All three components sit on one object because the remote-settings test reads LoadXmlImage
	/// and LoadAdsInApp back through GetComponent on the policy's object; link and end are the two
	/// reply addresses, set before activation.
	/// </summary>
	static LoadRemotePolicy Policy(string name, string link, string end)
	{
		var o = Obj(name);
		Add<LoadXmlImage>(o);
		Add<LoadAdsInApp>(o);
		return Add<LoadRemotePolicy>(o, p => { p.LinkServer = link; p.LinkServerForEnd = end; });
	}

	static void On(params GameObject[] os) { foreach (var o in os) o.SetActive(true); }

	/// <summary>
	/// One frame follows the key press so the key is handled before the caller's next assertion.
	/// </summary>
	static void Escape() { Input.PressKey(KeyCode.Escape); PlayerLoop.Frame(); }

	[Theory]
	[InlineData(1, 3, 0, 4.5f)] // case, Scene, ads already shown, when the level opens (0: at once)
	[InlineData(2, 3, 0, 2f)]
	[InlineData(2, 3, 4, 4f)]
	[InlineData(3, 3, 0, 0f)]
	[InlineData(3, 9, 0, 0f)]
	public void LoadingShowsTheAdAndOpensTheLevel(int kase, int scene, int shown, float opensAt)
	{
		PlayerPrefs.SetInt("Scene", scene);
		var policy = Policy("LoadAdsApp", "", "");
		policy.caseToUse = kase;
		policy.loadTime = 4;
		var anim = Add<Animator>(Obj("ImageLoad"));
		var canvas = Obj("Canvas");
		On(policy.gameObject, anim.gameObject, canvas, Add<MyAdsManager>(Obj("Ads")).gameObject, Add<Loading>(Obj("Loading")).gameObject);
		// Each call counts as an ad already shown, so the loading step starts with that count.
		for (int i = 0; i < shown; i++)
			MyAdsManager.ShowInterStitial();
		Frames(1);
		float t = 0;
		if (kase == 1)
		{
			Assert.False(canvas.activeSelf || anim.enabled);
			// t records the time already run, so the window below is still measured from the
			// start; case 1 with opensAt 4.5 runs 0.5, then 3.9 to check nothing is loaded, then
			// 0.2 to reach 4.6.
			PlayerLoop.Run(t = 0.5f);
			Assert.True(canvas.activeSelf);
		}
		if (opensAt > 0)
		{
			PlayerLoop.Run(opensAt - t - 0.1f);
			Assert.Null(Application.loadedLevelName);
			PlayerLoop.Run(0.2f);
		}
		// A stored scene of 9 expects no level to load; the lower scene loads Play3.
		Assert.Equal(scene < 9 ? "Play3" : null, Application.loadedLevelName);
		// Loading adds one shown ad unless four were already shown: shown 0 gives 1, shown 4 stays
		// 4.
		Assert.Equal(shown < 4 ? shown + 1 : 4, MyAdsManager.GetNumAdsShow());
		Assert.Equal(kase != 3, anim.enabled);
		Assert.Equal(kase != 3, canvas.activeSelf);
		if (kase != 3)
			Assert.Equal(0.5f, anim.speed);
	}

	[Fact]
	public void RemoteSettingsAreFetchedAndHandedOn()
	{
		// The two temporary files act as remote replies through file URLs; the first holds
		// pipe-separated key=value settings, the second the later "end" settings.
		string dir = Path.GetTempPath(), a = Path.Combine(dir, "reply_a.txt"), b = Path.Combine(dir, "reply_b.txt");
		File.WriteAllText(a, "parents=on|policy=On|case=1|load=7|show=3|open=o1|full=f1|admob=m1|banner=b1");
		File.WriteAllText(b, "open=o2|full=f2|w=320|h=50");
		var p = Policy("LoadAdsApp", "file://" + a, "file://" + b);
		// A missing reply on an object not named LoadAdsApp is expected to leave the defaults 2, 5
		// and 2.
		var dead = Policy("Other", "file:///nowhere/reply.txt", "");
		On(p.gameObject, dead.gameObject);
		Frames(1);
		Assert.Equal(new[] { 1, 7, 3 }, new[] { p.caseToUse, p.loadTime, p.showTime });
		Assert.Equal(LoadRemotePolicy.ParentsControl.On, p.BtPrivacyShow);
		Assert.Equal(LoadRemotePolicy.PolicyControl.Off, p.PolicyShow);
		var xml = p.GetComponent<LoadXmlImage>();
		var ads = p.GetComponent<LoadAdsInApp>();
		// AdOpenEnd is still empty after one frame because the end reply is applied later.
		Assert.Equal(new[] { "b1", "m1", "o1", "f1", "" }, new[] { xml.BannerStatus, xml.AdMobStatus, ads.AdOpenStatus, ads.FullAdsStatus, ads.AdOpenEnd });
		Assert.Equal(new[] { 2, 5, 2 }, new[] { dead.caseToUse, dead.loadTime, dead.showTime });
		// After three seconds the end reply is in, with width and height kept as strings.
		PlayerLoop.Run(3);
		Assert.Equal(new[] { "50", "320", "o2", "f2" }, new[] { xml.ImageHeight, xml.ImageWidth, ads.AdOpenEnd, ads.FullAdsEnd });
	}

	[Fact]
	public void AdsAreMadeOnceShownHiddenAndCapped()
	{
		On(Add<MyAdsManager>(Obj("Ads")).gameObject);
		var first = MyAdsManager.interstitial;
		// A second manager must not make another banner or replace the interstitial made by the
		// first.
		On(Add<MyAdsManager>(Obj("Ads2")).gameObject, Add<FullScreen>(Obj("FS"), f => f.EnableBanner = true).gameObject);
		Assert.Single(BannerView.made);
		Assert.True(BannerView.made[0].loaded && first.IsLoaded());
		Assert.Same(first, MyAdsManager.interstitial);
		Frames(1);
		Assert.True(BannerView.made[0].shown);
		MyAdsManager.HideBanner();
		Assert.False(BannerView.made[0].shown);
		MyAdsManager.ShowBanner();
		Assert.True(BannerView.made[0].shown);
		// Showing an interstitial is expected to swap in a new, already loaded one.
		MyAdsManager.ShowInterStitial();
		Assert.Equal(1, first.shows);
		Assert.NotSame(first, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		// Four more calls make five in all, but the count stops at 4 and the newest interstitial
		// is never shown.
		for (int i = 0; i < 4; i++)
			MyAdsManager.ShowInterStitial();
		Assert.Equal(4, MyAdsManager.GetNumAdsShow());
		Assert.Equal(0, MyAdsManager.interstitial.shows);
		MyAdsManager.ShowMoreGame();
		Assert.Equal(MyAdsManager.myURL, Application.openedURL);
	}

	[Fact]
	public void BackKeyClosesPopupsThenTogglesTheQuitDialog()
	{
		var canvas = Obj("Canvas");
		var gr = Add<GraphicRaycaster>(canvas);
		var dialog = Obj("Quit");
		GameObject t2 = Obj("TermOfUse2"), t1 = Obj("TermOfUse1"), xml = Obj("xmlTems");
		Add<TermOfUse>(t2);
		Add<TermOfUse>(t1);
		On(canvas, t2, t1, xml, Add<MyAdsManager>(Obj("Ads")).gameObject, Add<FullScreen>(Obj("FS"), f => { f.DialogQuit = dialog; f.EnableBanner = true; }).gameObject);
		Camera.main.aspect = 1;
		Frames(1);
		// After one frame an aspect of 1 is expected to become 5/3.
		Assert.Equal(5f / 3, Camera.main.aspect);
		Assert.Equal(GraphicRaycaster.BlockingObjects.All, gr.blockingObjects);
		// Each press closes one popup, in the order TermOfUse2, TermOfUse1, xmlTems. The next
		// press opens the quit dialog, which pauses audio and time and hides the banner. The press
		// after that undoes all of this.
		Escape();
		Assert.False(t2.activeSelf);
		Assert.True(t1.activeSelf);
		Escape();
		Assert.False(t1.activeSelf);
		Assert.True(xml.activeSelf);
		Escape();
		Assert.False(xml.activeSelf || dialog.activeSelf);
		Escape();
		Assert.True(dialog.activeSelf && AudioListener.pause && !BannerView.made[0].shown);
		Assert.Equal(0, Time.timeScale);
		Escape();
		Assert.False(dialog.activeSelf || AudioListener.pause || !BannerView.made[0].shown);
		Assert.Equal(1, Time.timeScale);
	}

	// A level button, grey with its collider off as the scene holds it, with flag as its stored
	// "UnlockLevel" value.
	static GameObject Button(int level, int flag)
	{
		PlayerPrefs.SetInt("UnlockLevel" + level, flag);
		var o = Obj("Level" + level);
		// The grey red channel of 0.5 lets Open tell an untouched button from one that was opened,
		// which is expected to have a red channel of 1.
		Add<SpriteRenderer>(o, s => s.color = new Color(0.5f, 0.5f, 0.5f));
		Add<BoxCollider2D>(o, c => c.enabled = false);
		// The animator starts at state 5 so that the later states 0 and 1 can only have been set
		// by the component.
		Add<Animator>(o, a => { a.enabled = false; a.SetInteger("state", 5); });
		return o;
	}

	static void Open(bool open, GameObject o)
	{
		Assert.Equal(open, o.collider2D.enabled);
		Assert.Equal(open ? 1f : 0.5f, o.GetComponent<SpriteRenderer>().color.r);
	}

	static int State(GameObject o) { return o.GetComponent<Animator>().GetInteger("state"); }

	// The level buttons and icons: animation event ev on a (next level b open), then on b (next level c locked).
	static void NextEffects(string ev, GameObject a, GameObject b)
	{
		a.SendMessage(ev);
		Assert.Equal(1, State(a));
		Assert.True(b.GetComponent<Animator>().enabled);
		Assert.Equal(0, State(b));
		b.SendMessage(ev);
		Assert.Equal(1, State(b));
		Assert.Equal(0, State(a));
	}

	[Fact]
	public void LevelButtonsOpenByFlagAndAnimateTheNext()
	{
		GameObject a = Button(1, 0), b = Button(2, 1), c = Button(3, 0);
		foreach (var o in new[] { a, b, c })
			Add<CheckActive>(o, k => { k.level = int.Parse(o.name.Substring(5)); k.ani_BT1 = a.GetComponent<Animator>(); k.ani_BTNext = (o == a ? b : c).GetComponent<Animator>(); });
		On(a, b, c);
		// Level 1 opens even with a flag of 0, and level 2 opens because its flag is 1.
		Open(true, a);
		Open(true, b);
		Open(false, c);
		NextEffects("FinishAnimation", a, b);
		// With time stopped, FinishAnimation must leave a's state at 0.
		Time.timeScale = 0;
		a.SendMessage("FinishAnimation");
		Assert.Equal(0, State(a));
	}

	[Fact]
	public void LevelIconsOpenOnlyByFlag()
	{
		GameObject a = Button(1, 0), b = Button(2, 1), c = Button(3, 0);
		foreach (var o in new[] { a, b })
			Add<CheckUnlock>(o, k => { k.level = o == a ? 1 : 2; k.myAni = o.GetComponent<Animator>(); k.FirstLevel = a.GetComponent<Animator>(); k.NextAni = (o == a ? b : c).GetComponent<Animator>(); });
		On(a, b, c);
		Frames(1);
		// Unlike CheckActive, CheckUnlock leaves level 1 closed when its flag is 0, and it only
		// opens buttons after a frame.
		Open(false, a);
		Open(true, b);
		NextEffects("NextLevelEff", a, b);
	}

	[Fact]
	public void ButtonGroupsShowOneAndHideTheRest()
	{
		GameObject g1 = Obj("G1"), g2 = Obj("G2"), mine = Obj("Mine");
		On(g1, g2);
		// mine is both the group to show and in the hide list, yet it is expected to end up shown.
		var k = Add<CheckShowGR>(new GameObject("Menu"), c => { c.gr_active = mine; c.gr_disactive = new[] { g1, mine, g2 }; });
		k.ShowMyGr();
		Assert.True(mine.activeSelf && !g1.activeSelf && !g2.activeSelf);
		k.CloseAllGr();
		Assert.False(mine.activeSelf);
	}

	[Fact]
	public void FinishScreenAndEffects()
	{
		var next = Add<Animator>(Obj("Next"), a => a.enabled = false);
		var eff = Obj("FinishEff");
		Add<FinishScreen>(new GameObject("FS"), f => { f.aniNext = next; f.effFinishScreen = eff; }).Finish();
		Assert.True(next.enabled && eff.activeSelf && BG.audio.isPlaying);
		Assert.Same(BG.audioFinishScreen, BG.audio.clip);
		// The template carries the Eff tag itself, so the three found are the template plus two
		// clones. The first clone goes where it is asked, at (1, 2); once myTransform is set, the
		// second clone goes to myTransform at (3, 4) instead of (5, 6).
		var tpl = new GameObject("Eff") { tag = "Eff" };
		var done = Add<EffDoneAction>(new GameObject("Done"), d => d.effs = new[] { tpl });
		done.CreatEff(Obj("At", 1, 2).transform);
		done.myTransform = Obj("Mine", 3, 4).transform;
		done.CreatEff(Obj("At2", 5, 6).transform);
		var made = GameObject.FindGameObjectsWithTag("Eff");
		Assert.Equal(3, made.Length);
		Assert.Equal(new Vector3(1, 2, 0), made[1].transform.position);
		Assert.Equal(new Vector3(3, 4, 0), made[2].transform.position);
	}
}
