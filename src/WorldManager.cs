using UnityEngine;
using Torronor;

/// <summary>
/// World map: first-launch setup, level buttons and the other screens' buttons.
/// </summary>
public class WorldManager : MonoBehaviour {

	void Start () {
		if (GameSharedPref.IsFirst ()) {
			GameSharedPref.ResetGame (false);
			GameSharedPref.SetFirst ();
		}
	}

	/// <summary>
	/// Opens the tower selection for the level; a level past the next unlocked one is refused.
	/// </summary>
	public void PlayLevel(int level, int mode){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		if (level > GameSharedPref.GetMaxLevel () + 1) {
			return;
		}
		GameSharedPref.SetCurrentLevel (level);
		GameSharedPref.SetCurrentMode (mode);
		Application.LoadLevel (Constants.UPGRADE_SCENE);
	}

	public void OnClickAchievement(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.ACHIEVEMENT_SCENE);
	}

	public void OnClickTowerInfo(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.TOWER_INFO_SCENE);
	}

	public void OnClickMoreGame(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.MORE_GAME_SCENE);
	}
}
