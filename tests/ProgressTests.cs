/*
 * Checks the saved progress kept by the achievement manager and the shared prefs, the level file
 * loader and the string codec; most tests start from a fresh install through G first. Achievement
 * counts build up in the manager and reach PlayerPrefs only when checked. Level progress moves one
 * level at a time, and coins, stars and tower lists each keep their own limits. The level file
 * test reads the same bundled level in several ways and requires every JSON export to match the
 * first one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	/// <summary>
	/// Read on each use, so it follows whichever manager instance the last boot made.
	/// </summary>
	static AchivementManager A { get { return AchivementManager.Instance; } }

	[Fact]
	public void AchievementProgress()
	{
		G.Boot();
		var tiers = A.achieList.Where(t => t.title == AchivementManager.Infantry).ToList();
		// The additions stay in memory, so the saved count still reads 0 until CheckAchievement
		// runs.
		for (int i = 0; i < 101; i++) A.AddObject(AchivementManager.Infantry);
		Assert.Equal(0, PlayerPrefs.GetInt(AchivementManager.Infantry));
		A.CheckAchievement();
		// After 101 additions the first tier stops at 100 while the other three tiers carry the
		// full 101.
		Assert.Equal(new[] { 100, 101, 101, 101 }, tiers.Select(t => t.currentNumber));
		Assert.Equal(101, PlayerPrefs.GetInt(AchivementManager.Infantry));
		// Passing is marked per tier, so tier 0 passed says nothing about tier 1.
		A.SetPassedAchievement(AchivementManager.Infantry, 0);
		Assert.True(A.IsPassed(AchivementManager.Infantry, 0));
		Assert.False(A.IsPassed(AchivementManager.Infantry, 1));
		A.ResetAchievement();
		Assert.All(tiers, t => Assert.Equal(0, t.currentNumber));
		Assert.False(A.IsPassed(AchivementManager.Infantry, 0));
		Assert.Equal(0, PlayerPrefs.GetInt(AchivementManager.Infantry));
		// A list set in the inspector still reads the saved counts.
		PlayerPrefs.SetInt(AchivementManager.Tanks, 7);
		// The list is filled after AddComponent but before the next frame, so the saved count of 7
		// must be read when that frame runs the manager's start-up.
		var set = new GameObject().AddComponent<AchivementManager>();
		set.achieList.Add(new AchivementGame { title = AchivementManager.Tanks, maxNumber = 50 });
		Engine.RunFrames(1);
		Assert.Equal(7, set.achieList[0].currentNumber);
	}

	[Fact]
	public void WinLevelRule()
	{
		G.Boot();
		var win = AchivementManager.WinLevelEasy;
		// Every read first runs CheckAchievement, so the count checked is always the saved one.
		Func<int> count = () => { A.CheckAchievement(); return PlayerPrefs.GetInt(win); };
		// The saved win count expected after each group of calls is 1, 1, 2, 2 and then 3.
		A.AddObject(win, 1);
		Assert.Equal(1, count());
		A.AddObject(win, 1);
		Assert.Equal(1, count());
		A.AddObject(win, 5);
		A.AddObject(AchivementManager.GetVictory);
		Assert.Equal(2, count());
		A.AddObject(win);
		Assert.Equal(2, count());
		A.AddObject(win, 5);
		// AddObjectAndCheck saves by itself, so PlayerPrefs is read directly here without a
		// separate check.
		A.AddObjectAndCheck(AchivementManager.Tanks);
		Assert.Equal(3, PlayerPrefs.GetInt(win));
	}

	[Fact]
	public void ResetGame()
	{
		// The shop scene is opened first so the test can see that the reset leaves it for the
		// world map.
		G.Boot(Constants.SHOP_SCENE);
		var gun = TowerConfig.Instance.towerList[0].towerAnim;
		GameSharedPref.SetCoin(700);
		GameSharedPref.SetTowerBuy("laser");
		GameSharedPref.SetTowerSelection("laser");
		GameSharedPref.SetCurrentLevel(1);
		GameSharedPref.PassLevel();
		GameSharedPref.SetStar(3);
		A.AddObjectAndCheck(AchivementManager.Tanks);
		// After the reset: the world map is open, coins are back to 500, the bought and selected
		// lists hold only the first tower, and the max level, level 1's stars and the tank count
		// are all 0.
		GameSharedPref.ResetGame();
		Assert.NotNull(Host.Find("WorldManager"));
		Assert.Equal(500, GameSharedPref.GetCoin());
		Assert.Equal(new[] { gun }, GameSharedPref.GetTowerBuyList());
		Assert.Equal(new[] { gun }, GameSharedPref.GetTowerSelectionList());
		Assert.Equal(new[] { 0, 0, 0 }, new[] { GameSharedPref.GetMaxLevel(), GameSharedPref.GetStar(1), PlayerPrefs.GetInt(AchivementManager.Tanks) });
	}

	/// <summary>
	/// The max level rises only when the current level is one past it, and never beyond 40:
	/// replaying level 1 keeps 1, jumping to level 3 from max 1 keeps 1, and level 41 from max 40
	/// stays at 40.
	/// </summary>
	[Theory]
	[InlineData(1, 0, 1)]
	[InlineData(1, 1, 1)]
	[InlineData(3, 1, 1)]
	[InlineData(40, 39, 40)]
	[InlineData(41, 40, 40)]
	public void PassLevel(int level, int max, int after)
	{
		// Only Fresh, with no scene, because GameSharedPref is used on its own here.
		G.Fresh();
		for (int i = 0; i < max; i++) GameSharedPref.SetMaxLevel();
		GameSharedPref.SetCurrentLevel(level);
		GameSharedPref.PassLevel();
		Assert.Equal(after, GameSharedPref.GetMaxLevel());
	}

	[Fact]
	public void PrefsRules()
	{
		G.Boot();
		// SetCoin adds to the balance, and it stops at 0: 500 minus 600 gives 0, not minus 100.
		GameSharedPref.SetCoin(-600);
		Assert.Equal(0, GameSharedPref.GetCoin());
		GameSharedPref.SetCoin(50);
		// With 50 coins saved, IsHacked is true for 49 and false for 50 and for 0.
		Assert.Equal(new[] { true, false, false }, new[] { 49, 50, 0 }.Select(GameSharedPref.IsHacked));
		// No stars are saved yet, so no score may be sent to the leaderboard.
		GameSharedPref.SaveTotalStar();
		Assert.False(G.Has("social: report score"));
		GameSharedPref.SetCurrentLevel(2);
		GameSharedPref.SetStar(3);
		// A lower result never replaces the best one: 3 stars then 1 star keeps 3.
		GameSharedPref.SetStar(1);
		Assert.Equal(3, GameSharedPref.GetStar(2));
		GameSharedPref.SaveTotalStar();
		Assert.Equal(3, GameSharedPref.GetTotalStar());
		// The total of 3 goes to the first leaderboard.
		Assert.True(G.Has("social: report score " + Torronor.GPSManager.Instance.LeaderBoards[0] + " 3"));
		GameSharedPref.SaveScore(10);
		GameSharedPref.SaveScore(5);
		// Scores add up: 10 and then 5 give 15.
		Assert.Equal(15, GameSharedPref.GetTotalScore());
		var gun = GameSharedPref.GetTowerSelectionList()[0];
		GameSharedPref.SetTowerSelection("b");
		// Selecting a tower that is already in the list neither adds it again nor moves it, so the
		// order stays gun, "b".
		GameSharedPref.SetTowerSelection(gun);
		Assert.Equal(new[] { gun, "b" }, GameSharedPref.GetTowerSelectionList());
		GameSharedPref.RemoveTowerSelection(gun);
		GameSharedPref.RemoveTowerSelection("b");
		// Once every tower is removed, the list reads back as one empty string rather than as an
		// empty list.
		Assert.Equal(new[] { "" }, GameSharedPref.GetTowerSelectionList());
	}

	[Theory]
	[InlineData("Tower defense 1", "Tower defense 1")]
	[InlineData("  level ", "level")]
	public void Codec(string text, string back)
	{
		// The round trip keeps inner spaces but drops leading and trailing ones.
		Assert.Equal(back, EncryptManager.decode(EncryptManager.encode(text)));
	}

	[Fact]
	public void Json()
	{
		G.Fresh();
		// The same bundled level file is later read through JsonUtils as well, so both readers
		// must agree on the cost of 150.
		var level = LevelLoader.ParserDataFromTxtFile<LevelData>(EncryptManager.decode("GhBYEQQ=") + "2_n");
		Assert.Equal(new[] { 1, 25, 5 }, new[] { level.mode, level.time, level.kill });
		Assert.Equal("Path2", level.waves[1].troops[0].path);
		var json = LevelLoader.ExportDataString(level);
		var file = Path.GetTempFileName();
		File.WriteAllText(file, json);
		// Writing to a temporary file checks that reading from disk gives the same export as the
		// string.
		Assert.Equal(json, JsonUtils.ExportDataString(LevelLoader.ParserDataOnDisk<LevelData>(file)));
		File.Delete(file);
		Assert.Equal(json, JsonUtils.ExportDataString(LevelLoader.ParserDataFromJsonString<LevelData>(json)));
		Assert.Equal(json, JsonUtils.ExportDataString(JsonUtils.ParserDataFromJsonString<LevelData>(json)));
		Assert.Equal(150, JsonUtils.ParserDataFromTxtFile<LevelData>(EncryptManager.decode("GhBYEQQ=") + "2_n").cost);
		// A level name with no file throws instead of returning null.
		Assert.Throws<NullReferenceException>(() => LevelLoader.ParserDataFromTxtFile<LevelData>("none"));
	}
}
