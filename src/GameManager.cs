/*
 * Runs one battle scene. Awake resets the map, builds the tower shop and starts a countdown
 * coroutine named by a decoded string. Start then sets the mode, starting cost and labels from
 * LevellManager. When the countdown ends, it starts the wave or timer mode and the level's
 * spawning. During play, UpdateCostGame and UpdatePoint keep the shared totals and labels in step
 * and re-enable affordable towers. GameOver and Winning halt enemies, towers and map coroutines
 * before showing a popup.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;

public class GameManager : MonoBehaviour {


	static GameManager instance;
	/// <summary>
	/// The instance is found lazily by scanning the scene, and stays null if no GameManager exists.
	/// </summary>
	public static GameManager Instance
	{
		get{
			if (instance == null)
			{
			
				instance = FindObjectOfType(typeof(GameManager)) as GameManager;

			}
			return instance;
		}
	}

	public tk2dCamera cameraGame;
	public tk2dCamera cameraUI;
	public Enemy[] enemies;
	public Transform parentMainGame;
	public Transform panelTower;

	public tk2dTextMesh txtPoint;
	public tk2dTextMesh txtFieldRunner;
	public tk2dTextMesh txtFieldRunnerTimer;
	public tk2dTextMesh txtCostGame;
	public tk2dTextMesh txtLevel;

	/// <summary>
	/// Seconds left in the countdown. It is never reset, so the countdown runs once per scene load.
	/// </summary>
	int timerStart = 5;

	public int totalPoint{
		get;
		set;
	}

	public int costGame{
		get;set;
	}

	
	void Awake()
	{
		MapUtils.ResetMap ();
		// Towers must be loaded here in Awake, because Start's affordability check walks
		// towerItemList.
		LoadTowers ();
		StartCoroutine (EncryptManager.decode ("JQFPBhwuTwwL"));
		GameContext.Instance.SetGameState (GameState.Preparing);
		Torronor.SoundManager.Instance.StopAllMusic ();
	}

	void Start()
	{
		if (LevellManager.Instance.IsWaveMode) {
			ModeWave.Instance.Init();
		} else if(LevellManager.Instance.IsTimerMode){
			ModeTimer.Instance.Init();
		}
		costGame = LevellManager.Instance.levelData.cost;
		txtCostGame.text = LevellManager.Instance.levelData.cost.ToString ();
		CheckCostEnoughtBuyTower ();
		txtLevel.text = EncryptManager.decode ("OhBYEQRJ") + GameSharedPref.GetCurrentLevel () + EncryptManager.decode ("VlgO") + LevellManager.Instance.GetLevelMode();
		Torronor.Singleton<Torronor.AdmobManager>.Instance.HideBanner ();
		Torronor.Singleton<Torronor.AdmobManager>.Instance.RequestInterstitial ();
		Torronor.SingletonGame<AchivementManager>.Instance.ClearObjectList();
	}
	IEnumerator StartGame(){
		for (; ;) {
			// With timerStart at 5, the label shows 4, 3, 2, 1, 0 over five seconds, and the fifth
			// tick starts play.
			yield return new WaitForSeconds(1f);
			timerStart--;
			txtFieldRunnerTimer.text = timerStart.ToString();
			if(timerStart == 0){
				txtFieldRunner.gameObject.SetActive(false);
				txtPoint.gameObject.SetActive(true);
				if(LevellManager.Instance.IsTimerMode){
					ModeTimer.Instance.StartSubTime();
				}else if (LevellManager.Instance.IsWaveMode){
					ModeWave.Instance.StartWave();
				}
				LevellManager.Instance.StartGame();
				StopCoroutine(EncryptManager.decode ("JQFPBhwuTwwL"));
			}
		}
	}

	List<TowerItem> towerItemList = new List<TowerItem>();

	public void LoadTowers()
	{

		// Shop items are sorted by descending cost. Item i sits at x = -1.15*i, so the third item
		// (i=2) is at -2.3.
		List<TowerAI> towerList = TowerConfig.Instance.GetListSelectionTowerAI ().OrderByDescending (d => d.cost).ToList ();
	 
		for (int i = 0; i < towerList.Count; i++) {

			TowerItem obj = TowerConfig.Instance.GetTowerItemByName(towerList[i].towerAnim);

			GameObject go = Instantiate(obj.gameObject,transform.position,Quaternion.identity) as GameObject;


			go.transform.parent = panelTower;
			go.transform.localPosition = new Vector3(-i-i*0.15f,0f,0f);
			towerItemList.Add(go.GetComponent<TowerItem>());
		
		}

	}

	/// <summary>
	/// Cost is added, so a negative value lowers the balance. Tower buttons and upgrade
	/// availability are then re-evaluated against the new total.
	/// </summary>
	public void UpdateCostGame(int cost){
		costGame += cost;
		txtCostGame.text = costGame.ToString ();
		CheckCostEnoughtBuyTower ();
		CircleTool.Instance.CheckEnoughUpgrade ();
	}

	void CheckCostEnoughtBuyTower(){

		for (int i = 0; i < towerItemList.Count; i++) {
			// A tower stays active when its cost equals costGame exactly, and is disabled only
			// when its cost is strictly higher.
			if(towerItemList[i].tower.cost > costGame)
			{
				towerItemList[i].Deactived();
			}else
			{
				towerItemList[i].Actived();
			}
		}
	}

	public void UpdatePoint(int point){
		totalPoint += point;
		txtPoint.text = totalPoint.ToString ();
	}
	#region STOP GAME
	void StopEnemyWalk()
	{
		Enemy[] _enemies = FindObjectsOfType<Enemy>();
		if(_enemies.Length > 0)
		{
			for (int i = 0; i < _enemies.Length; i++) {
				// DOKill(false) stops each enemy's movement tweens where they are, without jumping
				// them to their end positions.
				_enemies[i].transform.DOKill(false);
			}
			
		}
		StopAllTower ();
	}

	void StopAllTower(){
		TowerAI[] towers = FindObjectsOfType<TowerAI>();
		if(towers.Length > 0)
		{
			for (int i = 0; i < towers.Length; i++) {
				towers[i].StopAllCoroutines();
			}
			
		}
	}
	public void GameOver(){
		MapManager.Instance.StopAllCoroutines ();
		StopEnemyWalk ();
		// The lose popup appears after a one-second DOTween delay. The win popup below shows at
		// once, after the level is recorded as passed.
		DOTween.Sequence ().AppendInterval (1f).AppendCallback (delegate {
			PopupLose.Instance.Show ();
		});
	}
	public void Winning(){
		MapManager.Instance.StopAllCoroutines ();
		GameSharedPref.PassLevel();
		
		StopEnemyWalk ();
		
		PopupVictory.Instance.Show ();
	}
	#endregion
}
