/*
 * Keeps the player's progress in PlayerPrefs, under keys that EncryptManager.decode produces:
 * coins, mode, current and highest unlocked level, stars per level, running totals, first-run and
 * tutorial flags, and two tower lists. Bought and selected towers are each stored as one
 * semicolon-joined string. The set methods append a name to that string only if it is absent, and
 * the get methods split the string back into a list. PassLevel and SetStar work from the stored
 * current level, so SetCurrentLevel has to run before them. ResetGame clears progress and then
 * rebuilds the starting state through the same setters.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Torronor;
using DG.Tweening;
using System.Timers;

public class GameSharedPref {

    public static void SaveTower(string tower)
    {
		PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2Xg4ZDQQ="), tower);
    }

    public static TowerData GetTowerData()
    {
		// Reads back the JSON string written by SaveTower and deserializes it through LevelLoader.
		return LevelLoader.ParserDataFromJsonString<TowerData>(PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2Xg4ZDQQ=")));
    }


    public static bool IsFirst()
    {
		// PlayerPrefs.GetInt gives 0 for a missing key, so this stays true until SetFirst stores
		// 1.
		return PlayerPrefs.GetInt(EncryptManager.decode("EBxcBxw=")) == 0;
    }

    public static void SetFirst()
    {
		PlayerPrefs.SetInt(EncryptManager.decode("EBxcBxw="), 1);
    }

    public static void SetTowerSelection(string tower)
    {
		string temp = PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"));

        // The first name is stored without a separator, so the string never starts with ';'.
        if (string.IsNullOrEmpty(temp))
        {
            temp += tower;
			PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"), temp);
			return;
        }

        var towerList = temp.Split(';').ToList();

        // Names are compared exactly, so adding the same tower twice leaves the stored string
        // unchanged.
        if (!towerList.Contains(tower))
        {
            temp = temp + ";" + tower;
			PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"), temp);
        }

		D.Log(PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG")));
    }

    public static void RemoveTowerSelection(string tower)
    {
		string temp = PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"));

        if (string.IsNullOrEmpty(temp))
        {
            return;
        }

        var towerList = temp.Split(';').ToList();

        // List.Remove drops only the first match; removing a name that is absent writes back the
        // same string.
        towerList.Remove(tower);

		PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"), string.Join(";",towerList.ToArray()));
    }

	public static List<string> GetTowerSelectionList()
	{
		// An empty stored value splits into a list holding one empty string, not an empty list.
		return PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG")).Split(';').ToList();
	}

    public static void SetCoin(int coin)
    {
		int amount = PlayerPrefs.GetInt(EncryptManager.decode("FRpHGg=="));

        // SetCoin adds a delta rather than setting the balance; a negative argument spends coins.
        amount += coin;

        // The balance never goes below zero: with 100 stored, SetCoin(-150) stores 0.
        if (amount <= 0)
        {
            amount = 0;
        }

		PlayerPrefs.SetInt(EncryptManager.decode("FRpHGg=="), amount);
    }

    public static int GetCoin()
    {
		return PlayerPrefs.GetInt(EncryptManager.decode("FRpHGg=="));
    }

    public static void SetCurrentMode(int mode)
    {
		PlayerPrefs.SetInt(EncryptManager.decode("GxpKEQ=="), mode);
    }

    public static int GetCurrentMode()
    {
		return PlayerPrefs.GetInt(EncryptManager.decode("GxpKEQ=="));
    }
    

    public static void SetCurrentLevel(int level)
    {
		PlayerPrefs.SetInt(EncryptManager.decode("FQBcBg0HWj4CDQAQQg=="), level);
    }

    public static int GetCurrentLevel()
    {
		return PlayerPrefs.GetInt(EncryptManager.decode("FQBcBg0HWj4CDQAQQg=="));
    }

    public static void SetMaxLevel()
    {
		int level = PlayerPrefs.GetInt(EncryptManager.decode("GxRWKwQMWAQC"), 0);

        // Each call raises the stored maximum by exactly one.
        level++;

		PlayerPrefs.SetInt(EncryptManager.decode("GxRWKwQMWAQC"), level);
    }

    public static int GetMaxLevel()
    {
		return PlayerPrefs.GetInt(EncryptManager.decode("GxRWKwQMWAQC"));
    }



	public static void SetTowerBuy(string towerName)
	{
		string temp = PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2TBQX"));

		if (string.IsNullOrEmpty(temp))
		{
			temp += towerName;
			PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2TBQX"), temp);
			return;
		}

		var towerList = temp.Split(';').ToList();

		if (!towerList.Contains(towerName))
		{
			temp = temp + ";" + towerName;
			PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2TBQX"), temp);
		}

		D.Log(PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2TBQX")));
	}

	public static List<string> GetTowerBuyList()
	{
		return PlayerPrefs.GetString(EncryptManager.decode("AhpZERo2TBQX")).Split(';').ToList();
	}

	public static bool IsTowerBuy(string towerName)
	{
		// SingleOrDefault would throw if the name appeared twice; SetTowerBuy's duplicate check
		// keeps each name unique.
		return GetTowerBuyList().SingleOrDefault(d => d == towerName) != null;
	}

	public static void ResetGame()
	{
		ResetGame(true);
	}

	public static void ResetGame(bool isReload)
    {
		// Coins are zeroed before SetCoin(500) so the new balance is exactly 500, whatever it was
		// before.
		PlayerPrefs.SetInt(EncryptManager.decode("GxRWKwQMWAQC"), 0);
		PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2TBQX"), string.Empty);
		PlayerPrefs.SetString(EncryptManager.decode("AhpZERo2XQQCDRUBRxsG"), string.Empty);
		PlayerPrefs.SetInt(EncryptManager.decode("FRpHGg=="), 0);
		SetCoin(500);
        
		// Both lists were just emptied, so these calls store the starting tower name on its own.
		SetTowerBuy(EncryptManager.decode("IhpZERokTwIGARgQ"));
		SetTowerSelection(EncryptManager.decode("IhpZERokTwIGARgQ"));

        ResetStar();
        SingletonGame<AchivementManager>.Instance.ResetAchievement();

		// With isReload false, the progress is wiped but the current scene stays loaded.
		if (isReload)
		{
			Application.LoadLevel(Constants.WORLD_SCENE);
		}  
    }

	public static void PassLevel()
	{
		// The maximum advances only when the level just cleared is the one right after it, up to
		// 40: with max 3, clearing level 4 stores 4, and replaying level 2 changes nothing.
		if (GetCurrentLevel() == GetMaxLevel() + 1 &&
		    GetMaxLevel() < 40)
		{
			SetMaxLevel();
		}
	}

	public static bool IsTutorial()
	{
		return PlayerPrefs.GetInt(EncryptManager.decode("AgBaGxoATw0=")) == 0;
	}

	public static void SetTutorial()
	{
		PlayerPrefs.SetInt(EncryptManager.decode("AgBaGxoATw0="), 1);
    }

	public static void SetStar(int star)
    {
		// Keeps the best result: with 2 stored, SetStar(1) keeps 2 and SetStar(3) stores 3.
		int _star = GetStar(GetCurrentLevel()) >= star ? GetStar(GetCurrentLevel()): star;
		// Prefix, level number and suffix make a separate key for each level.
		PlayerPrefs.SetInt(EncryptManager.decode("GhBYEQQ=") + GetCurrentLevel() + EncryptManager.decode("KQZaFRo="), _star);
    }

	public static int GetStar(int level)
    {
		return PlayerPrefs.GetInt(EncryptManager.decode("GhBYEQQ=") + level + EncryptManager.decode("KQZaFRo="), 0);
    }

    public static void ResetStar()
    {
		// Covers levels 1 through 40, the same limit PassLevel applies.
		for (int i = 1; i <= 40; i ++)
        {
			PlayerPrefs.DeleteKey(EncryptManager.decode("GhBYEQQ=") + i + EncryptManager.decode("KQZaFRo="));
        }
    }

    public static void SaveScore(float score)
    {
		// Scores build up across calls instead of replacing each other.
		float total = PlayerPrefs.GetFloat(EncryptManager.decode("AhpaFQQ2XQIBGhM=")) + score;
		PlayerPrefs.SetFloat(EncryptManager.decode("AhpaFQQ2XQIBGhM="), total);
    }

    public static float GetTotalScore()
    {
		return PlayerPrefs.GetFloat(EncryptManager.decode("AhpaFQQ2XQIBGhM="));
    }

    public static void SaveTotalStar()
    {
        int totalStar = 0;
		for (int i = 1; i <= 40; i++){
			totalStar += GetStar(i);
        }

		PlayerPrefs.SetInt(EncryptManager.decode("AhpaFQQ2XRUPGg=="), totalStar);

        // The total is sent through GPSManager only when at least one star has been earned.
        if (totalStar > 0)
        {
            GPSManager.Instance.PutStar();
        }
    }

	public static int GetTotalStar(){
		return PlayerPrefs.GetInt(EncryptManager.decode("AhpaFQQ2XRUPGg=="));
	}

	public static void SetHacked()
	{
		PlayerPrefs.SetInt(EncryptManager.decode("HhRNHw0N"), 1);
	}

	public static bool IsHacked(int coin)
	{
		// Checks only the balance and never reads the flag that SetHacked writes: coin 200 with
		// 350 stored gives true, and coin 0 always gives false.
		return coin > 0 && GetCoin() > coin;
	}
}
