using Torronor;

/// <summary>
/// Wave mode: the round is won once the last wave is cleared.
/// </summary>
public class ModeWave : SingletonGame<ModeWave> {

	bool running;

	public void Init()
	{
		running = false;
	}

	public void StartWave()
	{
		running = true;
	}

	/// <summary>
	/// Told by MapManager after the last wave; wins once.
	/// </summary>
	public void EndWave()
	{
		if (!running) {
			return;
		}
		running = false;
		GameManager.Instance.Winning ();
	}
}
