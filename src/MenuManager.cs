/*
 * Drives a menu scene: on load it plays one sound twice, and its button handlers each play a click
 * sound before loading the game, world or shop scene. Pressing Escape loads a scene whose name is
 * decoded at runtime.
 */
using UnityEngine;
using DG.Tweening;
using Torronor;

public class MenuManager : MonoBehaviour {

	static MenuManager instance;

	/// <summary>
	/// Finds the scene's MenuManager on first access and caches it; it returns null if there is
	/// none.
	/// </summary>
	public static MenuManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<MenuManager> ();
			}
			return instance;
		}
	}

	void Awake() {
		// Both sequences start at the same moment, so the sound plays at about 0.05 s and again at
		// 0.56 s.
		DOTween.Sequence ()
			.AppendInterval (0.05f)
			.AppendCallback (() => {
				SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4A"));
		});

		DOTween.Sequence ()
			.AppendInterval (0.56f)
			.AppendCallback (() => {
				SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4A"));
		});
	}

	public void OnClickPlayGame(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.GAME_SCENE);
	}

	public void OnClickButtonBackToWorld(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.WORLD_SCENE);
	}

	public void OnClickAddMoney(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Application.LoadLevel (Constants.SHOP_SCENE);
	}
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so holding Escape loads the
		// scene once.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel (EncryptManager.decode("IRpcGAw6TQQADQ=="));
		}
	}
}
