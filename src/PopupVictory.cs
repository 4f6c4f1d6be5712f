using UnityEngine;
using Torronor;

/// <summary>
/// The win popup: keeps the score and the level's stars (the lives left, at most 3) and sends them to the
/// leaderboards, counts the victory and the mode's win-level achievement, then an interstitial.
/// </summary>
public class PopupVictory : SingletonGame<PopupVictory> {

	public GameObject panel;

	public void Show()
	{
		panel.SetActive (true);
		GameSharedPref.SaveScore (GameManager.Instance.totalPoint);
		GameSharedPref.SetStar (Mathf.Min (LevellManager.Instance.levelData.life, 3));
		GameSharedPref.SaveTotalStar ();
		GPSManager.Instance.PutLevel (GameSharedPref.GetMaxLevel ());
		GPSManager.Instance.PutScoreGame (GameSharedPref.GetTotalScore ());
		AchivementManager.Instance.AddObject (AchivementManager.GetVictory);
		AchivementManager.Instance.AddObject (GetWinLevel (), GameSharedPref.GetCurrentLevel ());
		AchivementManager.Instance.CheckAchievement ();
		Singleton<AdmobManager>.Instance.ShowInterstitial ();
	}

	string GetWinLevel()
	{
		if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.NORMAL) {
			return AchivementManager.WinLevelNormal;
		} else if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.HARD) {
			return AchivementManager.WinLevelHard;
		}
		return AchivementManager.WinLevelEasy;
	}

	public void OnClickBackToWorld()
	{
		Application.LoadLevel (Constants.WORLD_SCENE);
	}
}
