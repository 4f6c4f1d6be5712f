/*
 * Controls the shop scene as a singleton. It shows the stored coin count, plays a sound twice on
 * load and returns to the upgrade scene from the back button.
 */
using UnityEngine;
using Torronor;
using DG.Tweening;

public class ShopManager : SingletonGame<ShopManager> {
	public UILabel txtMoney;

	void Awake(){
		txtMoney.text = GameSharedPref.GetCoin () + "$";
		DOTween.Sequence ()
			.AppendInterval (0.05f)
			.AppendCallback (()=>{
			Torronor.SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4A"));
		});
		DOTween.Sequence ()
			.AppendInterval (0.55f)
			.AppendCallback (()=>{
				Torronor.SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4A"));
		});
	}
	
	public void OnClickBackToSelectionScene() {
		Torronor.SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.UPGRADE_SCENE);
	}

	public void OnFinish(){
	}

	/// <summary>
	/// ShopItem calls this after a successful purchase to re-read the stored coin count.
	/// </summary>
	public void UpdateMoney(){
		txtMoney.text = GameSharedPref.GetCoin () + "$";
	}
}
