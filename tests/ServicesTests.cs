/*
 * Checks the game's outside services: sound and music, ad banners and interstitials, house and
 * cross ads, analytics, game services, Facebook and push messages, and the camera viewport. Most
 * of these only print lines, so the tests look for the expected text in Engine.Output through
 * G.Has and G.Count. The house and cross ads load from the local ad server that G.Fresh starts,
 * which is why some tests run extra frames before reading them. Popups are checked through
 * PopupConfirm's shared panel.
 */
using System.Collections.Generic;
using System.Linq;
using Torronor;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ServicesTests
{
	static bool Popup() { return PopupConfirm.Instance.panel.activeSelf; }

	[Fact]
	public void Sound()
	{
		G.Boot();
		var s = SoundManager.Instance;
		// On a fresh install sound is off, so nothing may be printed until SoundOn.
		s.PlaySound("TowerSelect");
		Assert.False(G.Has("sound:"));
		s.SoundOn();
		s.PlaySound("TowerSelect");
		Assert.True(G.Has("sound: TowerSelect"));
		s.musics.Add(new AudioClip { name = "Theme" });
		// With the music off, no object is made for the clip.
		s.PlayMusic("Theme");
		Assert.Null(Host.Find("Theme"));
		s.MusicOn();
		s.PlayMusic("Theme");
		var source = Host.Find("Theme").GetComponent<AudioSource>();
		s.MusicOff();
		Assert.False(source.isPlaying);
		s.MusicOn();
		s.PlayMusic("Theme");
		Assert.True(source.isPlaying);
		// Playing the clip again reuses the same Theme object instead of making a second one.
		Assert.Single(Engine.SceneObjects, o => o.name == "Theme");
	}

	[Fact]
	public void Admob()
	{
		G.Boot(Constants.TOWER_INFO_SCENE);
		// The tower info scene shows the banner, and the more-games scene hides it.
		Assert.True(G.Has("ad shown: 320x50 banner"));
		G.Open(Constants.MORE_GAME_SCENE);
		Assert.True(G.Has("ad hidden: 320x50 banner"));
		var ad = AdmobManager.Instance;
		ad.RequestInterstitial();
		ad.admobConfig.interNumberShow = 3;
		var shown = new List<int>();
		// With one show in every 3, only the third and sixth calls show an interstitial, so the
		// counts after each call are 0, 0, 1, 1, 1, 2.
		for (int i = 0; i < 6; i++) { ad.ShowInterstitial(); shown.Add(G.Count("ad shown: interstitial")); }
		Assert.Equal(new[] { 0, 0, 1, 1, 1, 2 }, shown);
		ad.admobConfig.bannerShow = false;
		ad.ShowBanner();
		// With bannerShow off, ShowBanner shows nothing and the count stays at 1.
		Assert.Equal(1, G.Count("ad shown: 320x50 banner"));
	}

	[Fact]
	public void HouseAds()
	{
		G.Boot();
		// The extra two frames let the ad manager finish loading from the local server.
		Engine.RunFrames(2);
		var m = TorronorAdManager.Instance;
		Assert.Equal(new[] { "ad1", "ad2" }, m.gameList.Select(g => g._id));
		Assert.Equal(12, m.adConfig.timeChange);
		Assert.Equal("game0", m.gameInfo._id);
		var exit = TorronorPopupExit.Instance;
		int lines = Engine.Output.Count;
		Host.Tap("PopupExit", "OnClickTry");
		// Before the exit popup has opened, the try button prints nothing.
		Assert.Equal(lines, Engine.Output.Count);
		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrames(2);
		// Escape brings the exit popup to its local origin, loads the ad's texture and logs the ad
		// once.
		Assert.Equal(Vector3.zero, exit.transform.localPosition);
		Assert.NotNull(exit.itemAd.GetComponent<UITexture>().mainTexture);
		Assert.Single(Engine.Output, l => l.StartsWith("ad log:") && l.Contains("=ad1&"));
		Host.Tap("PopupExit", "OnClickTry");
		Assert.True(G.Has("open url: https://example.com/game1"));
		Assert.Equal(2, Engine.Output.Count(l => l.StartsWith("ad log:") && l.Contains("=ad1&")));
		Host.Tap("PopupExit", "OnClickCancel");
		// Cancelling moves the popup far out to 2000 on each axis rather than destroying it.
		Assert.Equal(Vector3.one * 2000, exit.transform.localPosition);
		Host.Tap("PopupExit", "OnClickExit");
		Assert.True(G.Has("quit"));
		G.Open(Constants.MORE_GAME_SCENE);
		Engine.RunFrames(1);
		Assert.Equal(new[] { "Sample Game One", "Sample Game Two" }, Object.FindObjectsOfType<MoreGameItem>().Select(i => i.txtName.text));
		Host.Tap("MoreGameItem(Clone)#2");
		Assert.True(G.Has("open url: https://example.com/game2"));
		Host.Tap("MoreGameManager", "OnClickBack");
		Assert.NotNull(Host.Find("WorldManager"));
	}

	[Fact]
	public void HttpData()
	{
		// Name and value arrays of different lengths give empty data.
		Assert.Empty(HTTPData.CreateData(new[] { "a", "b" }, new[] { "1" }));
		Assert.Empty(HTTPData.CreateData(new[] { "a" }, new[] { "1", "2" }));
		Assert.Equal("?a=1&b=2", HTTPData.GenerateURL(HTTPData.CreateData(new[] { "a", "b" }, new[] { "1", "2" })));
	}

	[Fact]
	public void CrossAds()
	{
		G.Boot();
		// Three frames give the cross ads time to load their icon.
		Engine.RunFrames(3);
		var c = Object.FindObjectOfType<CrossAdsManager>();
		Assert.NotNull(c.adsIcon.mainTexture);
		Host.Tap("CrossAdsManager(Clone)", "OnClickFloatAds");
		Assert.True(G.Has("open url: https://example.com/game1"));
		Assert.True(G.Has("analytics event: ClickCrossAds | Sample Game One"));
		// After five seconds the floating icon moves on to the second game.
		Engine.RunSeconds(5);
		Host.Tap("CrossAdsManager(Clone)", "OnClickFloatAds");
		Assert.True(G.Has("open url: https://example.com/game2"));
		c.LoadCrossAds(null, false, true);
		Engine.RunFrames(1);
		Assert.Equal(new[] { "Sample Game One", "Sample Game Two" }, Object.FindObjectsOfType<CrossAdsItem>().Select(i => i.title.text));
		// The output is cleared so that only the list item's tap can print the URL.
		Engine.Output.Clear();
		Host.Tap("1", "OnButtonClick");
		Assert.True(G.Has("open url: https://example.com/game2"));
	}

	[Fact]
	public void CrossAdsPopups()
	{
		G.Fresh();
		var ctx = GameContext.Instance;
		// Both popup flags are cleared so that the world map can show a popup on its first launch.
		ctx.HasShowGameAdInter = ctx.HasShowUpgradeVersion = false;
		G.Open("Loading");
		G.Open(Constants.WORLD_SCENE);
		Engine.RunFrames(2);
		var c = Object.FindObjectOfType<CrossAdsManager>();
		var p = PopupConfirm.Instance;
		Assert.Equal("New Game", p.txtTitle.text);
		p.OnClickCancel();
		// A config upgrade version of 11 makes LoadCrossAds show the upgrade popup instead of the
		// game ad, and it leaves HasShowGameAdInter unset.
		ctx.crossAdConfig.upgradeVersion = 11;
		ctx.HasShowGameAdInter = false;
		c.LoadCrossAds(null, false, false);
		Assert.Equal(ctx.crossAdConfig.upgradeTitle, p.txtTitle.text);
		Assert.False(ctx.HasShowGameAdInter);
		p.OnClickOk();
		Assert.True(G.Has("open url: " + ctx.crossAdConfig.upgradeUrl));
		// Once the upgrade popup has been answered, loading again shows no popup.
		c.LoadCrossAds(null, false, false);
		Assert.False(Popup());
		// With the upgrade version set to 1, the game ad popup comes back.
		ctx.crossAdConfig.upgradeVersion = 1;
		c.LoadCrossAds(null, false, false);
		Assert.Equal("New Game", p.txtTitle.text);
		p.OnClickOk();
		Assert.True(G.Has("open url: " + ctx.crossAdConfig.gameAdInterUrl));
		ctx.HasShowGameAdInter = false;
		// After the game ad has been answered, clearing its flag again still brings no popup.
		c.LoadCrossAds(null, false, false);
		Assert.False(Popup());
	}

	[Fact]
	public void Analytics()
	{
		G.Boot();
		var ga = GoogleAnalyticManager.Instance;
		Engine.RunFrames(1);
		Assert.True(G.Has("analytics session start"));
		ga.ReportEvent(EventCategory.BuyTower, "x");
		Assert.True(G.Has("analytics event: BuyTower | x"));
		// With no install referrer, the campaign report prints nothing.
		ga.ReportCompainEvent();
		Engine.InstallReferrer = "utm_source=a&utm_campaign=spring&utm_campaign=fall";
		ga.ReportCompainEvent();
		// When the campaign appears twice, only the first value, spring, is used, and the report
		// is made once; boot itself printed no analytics events.
		Assert.Equal(1, G.Count("analytics event: spring | " + Engine.InstallReferrer));
		Assert.Equal(2, G.Count("analytics event"));
	}

	[Fact]
	public void GameServices()
	{
		G.Fresh();
		// The scene is loaded without a frame so that IsAuthenticate can be cleared before the
		// scene's first frame runs.
		Engine.LoadScene("Loading");
		var g = GPSManager.Instance;
		g.IsAuthenticate = false;
		Engine.RunFrames(1);
		g.UnLockAchievement("A1", null);
		g.PutLevel(3);
		// While signed out, unlocking and reporting print no social lines.
		Assert.False(G.Has("social"));
		g.AuthenticateAndShowLeaderBoard();
		Assert.True(G.Has("social: sign in"));
		Assert.True(G.Has("leaderboards shown"));
		g.UnLockAchievement("A1", null);
		g.PutLevel(3);
		g.PutScoreGame(7.9f);
		g.ShowLeaderBoard("B1");
		g.ShowAchievementUI();
		// An unlock is reported as progress 100, the level goes to the second leaderboard, and a
		// score of 7.9 goes to the third one as 7.
		foreach (var line in new[] { "social: report progress A1 100", "social: report score " + g.LeaderBoards[1] + " 3",
			"social: report score " + g.LeaderBoards[2] + " 7", "leaderboard shown: B1", "social: show achievements" })
			Assert.True(G.Has(line), line);
	}

	[Fact]
	public void SocialPush()
	{
		G.Boot();
		foreach (var line in new[] { "facebook init", "push init: onesignal-app, google-project", "attribution app id: " + Constants.PACKAGE_NAME, "attribution app launch" })
			Assert.True(G.Has(line), line);
		FBManager.Instance.InviteFriend();
		FBManager.Instance.PostFeed("m", "n", "d", "l", "p");
		Assert.True(G.Has("facebook invite"));
		Assert.True(G.Has("facebook post: m | n | d | l | p"));
		// A gift notification adds 1000 to the 500 held and shows a popup.
		OneSignal.notificationDelegate("gift", new Dictionary<string, object>(), true);
		Assert.Equal(1500, GameSharedPref.GetCoin());
		Assert.True(Popup());
	}

	[Fact]
	public void ViewportAndGun()
	{
		G.Level(1, 1);
		G.Play();
		var v = Object.FindObjectOfType<UIViewport>();
		v.topLeft = new GameObject("TL").transform;
		v.topLeft.position = new Vector3(-4.8f, 3.2f);
		v.bottomRight = new GameObject("BR").transform;
		v.bottomRight.position = new Vector3(4.8f, -3.2f);
		var gun = new GameObject("Tower").AddComponent<tk2dSpriteAnimator>();
		var aim = gun.gameObject.AddComponent<TowerTest>();
		aim.gun = gun.transform;
		aim.target = new GameObject("Target").transform;
		aim.target.position = new Vector3(1, 0);
		// After a second with the corners at (-4.8, 3.2) and (4.8, -3.2), the camera rect must be
		// 0.25, 0.25, 0.5, 0.5 and the orthographic size 0.5, within four decimal places.
		Engine.RunSeconds(1);
		var cam = v.GetComponent<Camera>();
		Assert.All(new[] { cam.rect.x - .25f, cam.rect.y - .25f, cam.rect.width - .5f, cam.rect.height - .5f, cam.orthographicSize - .5f }, d => Assert.Equal(0, d, 4));
		// A target straight to the right at (1, 0) must put the aiming gun on frame 9.
		Assert.Equal(9, gun.CurrentFrame);
	}
}
