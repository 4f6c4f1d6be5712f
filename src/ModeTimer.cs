using UnityEngine;
using System.Collections;
using Torronor;

/// <summary>
/// Timer mode: the level's time counts down once per second; its kill count reached wins, time
/// run out loses. Ends once, and not after the lives are gone.
/// </summary>
public class ModeTimer : SingletonGame<ModeTimer> {

	public tk2dTextMesh txtTime;

	int time;
	int kill;
	bool running;

	public void Init()
	{
		time = LevellManager.Instance.levelData.time;
		kill = 0;
		running = false;
		txtTime.text = time.ToString ();
	}

	public void StartSubTime()
	{
		running = true;
		StartCoroutine (SubTime ());
	}

	IEnumerator SubTime()
	{
		while (time > 0) {
			yield return new WaitForSeconds (1f);
			time--;
			txtTime.text = time.ToString ();
		}
		End (false);
	}

	public void AddKill()
	{
		kill++;
		if (kill >= LevellManager.Instance.levelData.kill) {
			End (true);
		}
	}

	void End(bool win)
	{
		if (!running || LevellManager.Instance.levelData.life <= 0) {
			return;
		}
		running = false;
		StopAllCoroutines ();
		if (win) {
			GameManager.Instance.Winning ();
		} else {
			GameManager.Instance.GameOver ();
		}
	}
}
