using System.Linq;
using UnityEngine;
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Fresh starts for the tests: a new install opened as the game opens it.</summary>
static class G
{
	static bool registered;

	public static void Fresh()
	{
		Engine.Reset();
		if (!registered)
		{
			Scenes.ServerUrl = AdServer.Start();
			CrossAdsManager.configHost = Scenes.ServerUrl.TrimEnd('/');
			Scenes.Register();
			registered = true;
		}
		// The run's popups count as shown, except where a test clears them.
		GameContext.Instance.HasShowUpgradeVersion = GameContext.Instance.HasShowGameAdInter = true;
	}

	/// <summary>Loading scene, then the world map's first launch, then the scene given.</summary>
	public static void Boot(string scene = null)
	{
		Fresh();
		Open("Loading");
		Open(Constants.WORLD_SCENE);
		if (scene != null) Open(scene);
	}

	public static void Open(string scene) { Engine.LoadScene(scene); Engine.RunFrames(1); }

	/// <summary>The world map's level button: on the selection screen with the level and mode set.</summary>
	public static void Level(int level, int mode)
	{
		Boot();
		for (int i = 1; i < level; i++) GameSharedPref.SetMaxLevel();
		Host.Tap("WorldManager", "PlayLevel", level, mode);
		Engine.RunFrames(1);
	}

	/// <summary>The selection screen's play button; the level manager that GameManager.Start makes starts a frame later.</summary>
	public static void Play() { Host.Tap("MenuManager", "OnClickPlayGame"); Engine.RunFrames(2); }

	/// <summary>What the round's hidden countdown would start.</summary>
	public static void Go()
	{
		if (LevellManager.Instance.IsTimerMode) ModeTimer.Instance.StartSubTime(); else ModeWave.Instance.StartWave();
		LevellManager.Instance.StartGame();
	}

	/// <summary>Drags a panel tower so that it lands on the world point (it spawns at twice the item's place, 0.4 up).</summary>
	public static void Put(string item, float x, float y)
	{
		Host.Drag(item, new Vector3(x, y - .4f) - Host.Find(item).transform.position);
	}

	public static bool Has(string start) { return Engine.Output.Any(l => l.StartsWith(start)); }
	public static int Count(string start) { return Engine.Output.Count(l => l.StartsWith(start)); }
}
