using UnityEngine;
using System.Linq;
using System.Collections;
using Torronor;

/// <summary>
/// On the map prefab: its paths and slot grid, and the waves run in turn on those paths.
/// </summary>
public class MapManager : SingletonGame<MapManager> {

	public WayPointEnemy[] wayPoints;
	public GameObject grid;

	int toSpawn;
	int alive;

	public void Spawn(LevelData.Wave[] waves)
	{
		StartCoroutine (RunWaves (waves));
	}

	public void RemoveEnemy()
	{
		alive--;
	}

	/// <summary>
	/// A wave is over when all its troops have spawned and none of its enemies is left.
	/// </summary>
	IEnumerator RunWaves(LevelData.Wave[] waves)
	{
		foreach (LevelData.Wave wave in waves) {
			foreach (LevelData.Troop troop in wave.troops) {
				toSpawn += troop.number;
				StartCoroutine (SpawnTroop (troop));
			}
			while (toSpawn > 0 || alive > 0) {
				yield return null;
			}
			AchivementManager.Instance.AddObject (AchivementManager.PassWave);
		}
		if (LevellManager.Instance.IsWaveMode) {
			ModeWave.Instance.EndWave ();
		}
	}

	IEnumerator SpawnTroop(LevelData.Troop troop)
	{
		Vector3[] points = wayPoints.First (d => d.hoPath.name == troop.path).hoPath.waypoints;
		yield return new WaitForSeconds (troop.time_start);
		for (int i = 0; i < troop.number; i++) {
			if (i > 0) {
				yield return new WaitForSeconds (troop.time_loop);
			}
			toSpawn--;
			alive++;
			PoolUtils.Spawn<Enemy> (troop.name, points [0], Quaternion.identity).Walk (points);
		}
	}
}
