using UnityEngine;
using DG.Tweening;
using Torronor;

/// <summary>
/// A pooled enemy walking one map path: towers take its hp, a kill pays its coins and points,
/// and reaching the path's end costs one of the level's lives.
/// </summary>
public class Enemy : MonoBehaviour {

	public float hp;
	public float speed;
	public int coin;
	public int point;
	public string achievement;
	public Transform enmTrans;

	float maxHp;

	void Awake()
	{
		enmTrans = transform;
		maxHp = hp;
	}

	/// <summary>
	/// The pool reuses enemies, so each spawn starts from full hp.
	/// </summary>
	void OnEnable()
	{
		hp = maxHp;
	}

	public void Walk(Vector3[] points)
	{
		float length = 0;
		for (int i = 1; i < points.Length; i++) {
			length += Vector3.Distance (points [i - 1], points [i]);
		}
		enmTrans.DOPath (points, length / speed, PathType.Linear, PathMode.TopDown2D, 0, Color.red).SetEase (Ease.Linear).OnComplete (() => {
			LevellManager.Instance.levelData.life--;
			Leave ();
			if (LevellManager.Instance.levelData.life == 0) {
				GameManager.Instance.GameOver ();
			}
		});
	}

	/// <summary>
	/// Hits on an enemy already back in the pool (a late bullet) are ignored.
	/// </summary>
	public void UpdateHPTower(Tower tower)
	{
		if (!gameObject.activeSelf) {
			return;
		}
		hp -= tower.attack;
		if (hp <= 0) {
			GameManager.Instance.UpdateCostGame (coin);
			GameManager.Instance.UpdatePoint (point);
			AchivementManager.Instance.AddObject (achievement);
			Leave ();
			if (LevellManager.Instance.IsTimerMode) {
				ModeTimer.Instance.AddKill ();
			}
		}
	}

	void Leave()
	{
		enmTrans.DOKill (false);
		PoolUtils.Despawn (enmTrans);
		MapManager.Instance.RemoveEnemy ();
	}
}
