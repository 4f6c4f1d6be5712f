/*
 * Plays whole rounds: it opens a level through G, places panel towers by dragging and runs the
 * engine clock to check placement, money, wins, losses and what gets saved afterwards. The
 * numbered level and mode go through G.Level, and a round only starts once G.Go calls what its
 * countdown would. The results are read from the static game, level and popup instances, from
 * PlayerPrefs and from the lines the engine prints. Changes made to the shared tower config are
 * put back in finally, so tests that run later see the original values.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RoundTests
{
	const string Gun = "ItemGun(Clone)";
	static GameManager Gm { get { return GameManager.Instance; } }
	/// <summary>
	/// Counts the towers placed on the map, because the panel items are not TowerAI objects.
	/// </summary>
	static int Towers() { return Object.FindObjectsOfType<TowerAI>().Length; }
	static bool Won() { return PopupVictory.Instance.panel.activeSelf; }
	static bool Lost() { return PopupLose.Instance.panel.activeSelf; }
	/// <summary>
	/// A panel item counts as enabled when its sprite shows the tower's own animation name; the
	/// next tests see it switch away once the money drops below the cost.
	/// </summary>
	static bool Enabled(string item) { var i = Host.Find(item).GetComponent<TowerItem>(); return i.GetComponent<tk2dSprite>().spriteName == i.tower.towerAnim; }

	[Fact]
	public void Setup()
	{
		// Level 1 in mode 3, the hard mode, after buying the second tower so that both panel items
		// appear.
		G.Level(1, 3);
		Host.Tap("TowerSelectionItem(Clone)#2", "OnButtonBuyClick");
		G.Play();
		// Level 1 starts with 100 to spend in this mode, so only the gun is enabled and the rocket
		// is not.
		Assert.Equal("100", Gm.txtCostGame.text);
		Assert.EndsWith(Constants.HARD_MODE, Gm.txtLevel.text);
		Assert.Equal(0, Host.Find("ItemRocket(Clone)").transform.localPosition.x);
		Assert.Equal(-1.15f, Host.Find(Gun).transform.localPosition.x, 4);
		Assert.False(Enabled("ItemRocket(Clone)"));
		Assert.True(Enabled(Gun));
		Assert.True(LevellManager.Instance.IsWaveMode);
		// Hard mode leaves a single life.
		Assert.Equal(1, LevellManager.Instance.levelData.life);
		Assert.True(Host.Find("Hand").activeSelf);
		G.Level(2, 2);
		G.Play();
		Assert.True(LevellManager.Instance.IsTimerMode);
		Assert.Equal("25", ModeTimer.Instance.txtTime.text);
		// Level 2 runs on the timer, 25 seconds, and shows no HandTutorial object.
		Assert.Null(Host.Find("HandTutorial"));
	}

	[Fact]
	public void Placement()
	{
		G.Level(1, 1);
		G.Play();
		// The point (1, 1) is not a building spot, so nothing is placed.
		G.Put(Gun, 1, 1);
		Assert.Equal(0, Towers());
		G.Put(Gun, -2, 0);
		Assert.Equal(new Vector3(-2, 0), Object.FindObjectOfType<TowerAI>().transform.position);
		// The level gives 200 and one gun costs 100, so 100 is left.
		Assert.Equal("100", Gm.txtCostGame.text);
		Assert.True(Enabled(Gun));
		// A spot that is already taken refuses a second tower.
		G.Put(Gun, -2, 0);
		Assert.Equal(1, Towers());
		G.Put(Gun, 2, 0);
		Assert.Equal(2, Towers());
		Assert.Equal(0, Gm.costGame);
		Assert.False(Enabled(Gun));
		// With 0 left, the drag places nothing.
		G.Put(Gun, 0, -3);
		Assert.Equal(2, Towers());
		// Money that drops below the cost during the drag: the tower goes back and the panel returns.
		Gm.UpdateCostGame(100);
		var item = Host.Find(Gun);
		item.SendMessage("OnMouseDown");
		// The money falls to 99 between pressing and releasing, below the gun's cost of 100, so
		// the release must not place a tower.
		Gm.UpdateCostGame(-1);
		item.SendMessage("OnMouseUp");
		Assert.Equal(2, Towers());
		Assert.False(UIMainGameManager.IsTouch);
		Assert.False(MapManager.Instance.grid.activeSelf);
	}

	/// <summary>
	/// The gun still snaps to the spot at (-2, 0) from 0.5 away, which leaves 100 of the 200, but
	/// not from 0.54 away, which leaves all 200.
	/// </summary>
	[Theory]
	[InlineData(0.5f, 100)]
	[InlineData(0.54f, 200)]
	public void Snap(float dx, int left)
	{
		G.Level(1, 1);
		G.Play();
		G.Put(Gun, -2 + dx, 0);
		Assert.Equal(left, Gm.costGame);
	}

	[Fact]
	public void WaveWin()
	{
		G.Level(1, 1);
		G.Play();
		G.Put(Gun, -2, 0);
		G.Put(Gun, 0, -3);
		G.Go();
		// Thirty seconds are enough for both towers to finish every wave.
		Engine.RunSeconds(30);
		Assert.True(Won());
		Assert.False(Lost());
		Assert.Equal(1, GameSharedPref.GetMaxLevel());
		Assert.Equal(80, Gm.totalPoint);
		// The 200 was spent on the two towers, so all of the 80 left comes from the round's
		// points.
		Assert.Equal(80, Gm.costGame);
		// Expected counts: 5 infantry, 1 tank, 2 waves passed, 1 victory and 1 easy win.
		Assert.Equal(new[] { 5, 1, 2, 1, 1 }, new[] { AchivementManager.Infantry, AchivementManager.Tanks, AchivementManager.PassWave,
			AchivementManager.GetVictory, AchivementManager.WinLevelEasy }.Select(t => PlayerPrefs.GetInt(t)));
		var boards = Torronor.GPSManager.Instance.LeaderBoards;
		Assert.Equal(new[] { 80, 3, 3 }, new[] { (int)GameSharedPref.GetTotalScore(), GameSharedPref.GetStar(1), GameSharedPref.GetTotalStar() });
		// The three leaderboards get the total stars (3), the max level (1) and the total score
		// (80).
		foreach (var line in new[] { boards[0] + " 3", boards[1] + " 1", boards[2] + " 80" })
			Assert.True(G.Has("social: report score " + line), line);
		// The same level again, with one tower: an enemy gets through and fewer lives are left.
		Host.Tap("PopupVictory", "OnClickBackToWorld");
		Host.Tap("WorldManager", "PlayLevel", 1, 1);
		Engine.RunFrames(1);
		G.Play();
		G.Put(Gun, -2, 0);
		G.Go();
		Engine.RunSeconds(30);
		Assert.True(Won());
		// The second win leaves 2 lives, but the saved stars stay at 3, because only the best
		// result is kept.
		Assert.Equal(2, LevellManager.Instance.levelData.life);
		Assert.Equal(new[] { 80 + Gm.totalPoint, 3, 3 }, new[] { (int)GameSharedPref.GetTotalScore(), GameSharedPref.GetStar(1), GameSharedPref.GetTotalStar() });
		// The level is sent to the leaderboard once for each win.
		Assert.Equal(2, G.Count("social: report score " + boards[1] + " 1"));
	}

	[Fact]
	public void WaveLoss()
	{
		G.Level(1, 3);
		G.Play();
		G.Go();
		// Runs one frame at a time, up to 1500 frames, until the last life is gone.
		for (int i = 0; i < 1500 && LevellManager.Instance.levelData.life > 0; i++) Engine.RunFrames(1);
		var at = Object.FindObjectsOfType<Enemy>().Select(e => e.transform.position).ToList();
		Assert.NotEmpty(at);
		// For 0.9 seconds after the loss the enemies must not move and no popup may appear; by 1.1
		// seconds the lose popup must be shown.
		Engine.RunSeconds(0.9f);
		Assert.False(Lost());
		Assert.Equal(at, Object.FindObjectsOfType<Enemy>().Select(e => e.transform.position));
		Engine.RunSeconds(0.2f);
		Assert.True(Lost());
		Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.GetDefeat));
		Assert.Equal(0, GameSharedPref.GetMaxLevel());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Timer(bool towers)
	{
		// G.Level raises the max level once before opening level 2, so a win takes it from 1 to 2.
		G.Level(2, 1);
		G.Play();
		if (towers) { G.Put(Gun, -2, 0); G.Put(Gun, 2, 0); }
		G.Go();
		// With two towers the level is won inside 12 seconds, and without towers it is lost within
		// 33 seconds.
		Engine.RunSeconds(towers ? 12 : 33);
		Assert.Equal(towers, Won());
		Assert.Equal(!towers, Lost());
		Assert.Equal(towers ? 2 : 1, GameSharedPref.GetMaxLevel());
		Assert.Equal(towers ? 1 : 0, PlayerPrefs.GetInt(AchivementManager.WinLevelEasy));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void Kinds(int n)
	{
		G.Level(1, 1);
		GameSharedPref.SetCoin(1000);
		Host.Tap("TowerSelectionItem(Clone)#" + n, "OnButtonBuyClick");
		var t = TowerConfig.Instance.towerList[n - 1];
		int cost = t.cost;
		// The cost is set for this round only and put back in finally, even when an assert fails,
		// because the config is shared by every test.
		t.cost = 200; // what the level gives; the tesla costs more
		try
		{
			G.Play();
			G.Put("Item" + t.towerName + "(Clone)", 0, -3);
			G.Go();
			Engine.RunSeconds(30);
		}
		finally { t.cost = cost; }
		Assert.True(Won());
		Assert.Equal(new[] { 5, 1 }, new[] { PlayerPrefs.GetInt(AchivementManager.Infantry), PlayerPrefs.GetInt(AchivementManager.Tanks) });
		// Bullets and explosions are looked up among all scene objects, inactive ones included, so
		// that the pool can be checked.
		var pooled = Engine.SceneObjects.Where(o => o.GetComponent<Bullet>() != null || o.GetComponent<Explosion>() != null).ToList();
		Assert.DoesNotContain(pooled, o => o.activeSelf);
		// Only the fourth tower leaves more than one Bullet object behind.
		Assert.Equal(n == 4, pooled.Count(o => o.GetComponent<Bullet>() != null) > 1);
	}
}
