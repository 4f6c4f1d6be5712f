using UnityEngine;
using Torronor;

/// <summary>
/// The lose popup: counts the defeat, then an interstitial.
/// </summary>
public class PopupLose : SingletonGame<PopupLose> {

	public GameObject panel;

	public void Show()
	{
		panel.SetActive (true);
		AchivementManager.Instance.AddObject (AchivementManager.GetDefeat);
		AchivementManager.Instance.CheckAchievement ();
		Singleton<AdmobManager>.Instance.ShowInterstitial ();
	}

	public void OnClickBackToWorld()
	{
		Application.LoadLevel (Constants.WORLD_SCENE);
	}
}
