using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Torronor;

/// <summary>
/// A tower's stats and, once put on a slot, its attack loop: every timeAttack seconds a pooled
/// bullet at the nearest enemy in range, or at every enemy in range for MultiTarget.
/// </summary>
public class Tower : MonoBehaviour {

	public int cost;
	public float buyCost;
	public string towerAnim, towerName, description;
	public int iconImage;
	public float attack, range, timeAttack, timeImpact;
	public TowerType towerType;
	public TowerFeature towerFeature;
	public TowerUpgrade[] towerUpgrades;
	public Transform bullet;
	public MapPosition mapPosition;

	public void PutToMap()
	{
		transform.localScale = Vector3.one;
		StartCoroutine (Attack ());
	}

	/// <summary>
	/// Picked-up look while dragged: a little larger until it is put.
	/// </summary>
	public void ChangeInterface()
	{
		transform.localScale = Vector3.one * 1.2f;
	}

	/// <summary>
	/// Checks every frame until a target is in range, then waits timeAttack after each shot.
	/// </summary>
	IEnumerator Attack()
	{
		for (; ;) {
			List<Enemy> targets = FindObjectsOfType<Enemy> ()
				.Where (d => Vector3.Distance (transform.position, d.enmTrans.position) <= range)
				.OrderBy (d => Vector3.Distance (transform.position, d.enmTrans.position))
				.Take (towerFeature == TowerFeature.MultiTarget ? int.MaxValue : 1).ToList ();
			foreach (Enemy enemy in targets) {
				Shoot (enemy);
			}
			yield return targets.Count > 0 ? new WaitForSeconds (timeAttack) : null;
		}
	}

	void Shoot(Enemy enemy)
	{
		Transform bl = PoolUtils.Spawn (bullet, transform.position, Quaternion.identity);
		bl.GetComponent<Bullet> ().tower = this;
		BulletMachine machine = bl.GetComponent<BulletMachine> ();
		BulletMissble missile = bl.GetComponent<BulletMissble> ();
		if (machine != null) {
			machine.enemy = enemy;
			machine.Move ();
		} else if (missile != null) {
			missile.enemy = enemy;
			missile.Move ();
		} else {
			BulletLaser laser = bl.GetComponent<BulletLaser> ();
			laser.enemy = enemy;
			laser.Move ();
		}
	}
}
