/// <summary>
/// Session state kept for the whole run (not a MonoBehaviour, so scene loads leave it alone).
/// </summary>
public class GameContext {

	static GameContext instance;

	public static GameContext Instance {
		get {
			if (instance == null) {
				instance = new GameContext ();
			}
			return instance;
		}
	}

	public CrossAdsConfig crossAdConfig;
	public bool HasShowUpgradeVersion;
	public bool HasShowGameAdInter;

	GameState gameState;

	public void SetGameState(GameState gameState){
		this.gameState = gameState;
	}
}
