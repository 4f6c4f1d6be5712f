/*
 * Holds the current level's data and answers mode queries. Awake picks a data file from the saved
 * level and difficulty and parses it into levelData. Start loads the map prefab named there under
 * the game's parent transform. StartGame hands the waves to MapManager for spawning.
 */
using UnityEngine;

public class LevellManager : MonoBehaviour {
	
	static LevellManager instance;
	public static LevellManager Instance
	{
		// If no instance exists, it creates a new GameObject with a decoded name and attaches this
		// component.
		get{
			if (instance == null)
			{
				GameObject go = new GameObject(EncryptManager.decode ("LTlLAg0FYwAACREQXCk="));
				go.AddComponent<LevellManager>();
				instance = go.GetComponent<LevellManager>();
			}
			return instance;
		}
	}

	public LevelData levelData{
		get;
		set;
	}

	void Awake () {
		int currentLevel = GameSharedPref.GetCurrentLevel ();

		// The saved level is read and then written straight back unchanged.
		GameSharedPref.SetCurrentLevel (currentLevel);
		if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.EASY) {
			// The file name is a decoded prefix plus the level number. NORMAL adds "_n" and HARD
			// adds "_h", so hard level 3 ends in "3_h". An unknown mode leaves levelData unset.
			levelData = LevelLoader.ParserDataFromTxtFile<LevelData> (EncryptManager.decode ("GhBYEQQ=") + currentLevel);
		} else if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.NORMAL) {
			levelData = LevelLoader.ParserDataFromTxtFile<LevelData> (EncryptManager.decode ("GhBYEQQ=") + currentLevel + "_n");
		} else if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.HARD) {
			levelData = LevelLoader.ParserDataFromTxtFile<LevelData> (EncryptManager.decode ("GhBYEQQ=") + currentLevel + "_h");
		}

		
		if (currentLevel == 1) {
			// The hand tutorial is shown only on level 1 and is removed on every other level.
			Torronor.SingletonGame< HandTutorial>.Instance.Show(); 
		} else {
			Torronor.SingletonGame< HandTutorial>.Instance.Kill(); 
		}
		
	
	}
	
	
	public string GetLevelMode(){
		if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.EASY) {
			return Constants.EASY_MODE;
		} else if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.NORMAL) {
			return Constants.MEDIUM_MODE;
		} else if (GameSharedPref.GetCurrentMode () == (int)LEVEL_MODE.HARD) {
			return Constants.HARD_MODE;
		}

		// Any unrecognised difficulty is reported as easy mode.
		return Constants.EASY_MODE;
	}

	public string GetGameType(){
		// Mode 0 and mode 1 each map to a decoded label, and any other value gives an empty
		// string.
		if (levelData.mode == 0) {
			return EncryptManager.decode ("IRRYEQ==");
		} else if (levelData.mode == 1) {
			return EncryptManager.decode ("IhxDERo=");
		}

		return string.Empty;
	}

	void Start () {

			
		Utils.LoadPrefab (levelData.map_name, true, false, GameManager.Instance.parentMainGame);
		SettingManager.Instance.Init ();
	}


	public void StartGame(){
		MapManager.Instance.Spawn (levelData.waves);
	}



	public bool IsWaveMode{
		get{
			// Only modes 0 and 1 are handled; any other value makes both IsWaveMode and
			// IsTimerMode false.
			return levelData.mode == 0;
		}
	}

	public bool IsTimerMode{
		get{
			return levelData.mode == 1;
		}
	}

}
