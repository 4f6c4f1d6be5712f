/*
 * Builds the tower info screen. On start it adds one card per configured tower, cheapest buy cost
 * first, lays out the grid, plays one sound twice and shows the banner ad. The exit button and the
 * Escape key both load the same scene.
 */
using UnityEngine;
using System.Linq;
using Torronor;
using DG.Tweening;

public class TowerInfoScene : SingletonGame<TowerInfoScene> {
	public GameObject towerInfoPref;
	public UIGrid gridMain;

	// Use this for initialization
	void Start () {
		var listTower = TowerConfig.Instance.towerList.OrderBy(d => d.buyCost).ToList();
		foreach(TowerAI item in listTower){
			GameObject clone = NGUITools.AddChild(gridMain.gameObject, towerInfoPref.gameObject);
			TowerInfoItem towerInfoItem = clone.GetComponent<TowerInfoItem>();
			towerInfoItem.SetTowerInfo(item);
		}

		// Runs once all cards are added, so the grid arranges the full set.
		gridMain.Reposition();

        // Both sequences start together, so the sound plays at 0.05 s and again at 0.55 s.
        DOTween.Sequence().AppendInterval(0.05f).AppendCallback(() =>
        {
			SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });

        DOTween.Sequence().AppendInterval(0.55f).AppendCallback(() =>
        {
			SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });

        AdmobManager.Instance.ShowBanner();
    }

    public void OnClickExit()
    {
		SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
		Application.LoadLevel(EncryptManager.decode("IRpcGAw6TQQADQ=="));
    }	

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			Application.LoadLevel(EncryptManager.decode("IRpcGAw6TQQADQ=="));
        }
    }
}
