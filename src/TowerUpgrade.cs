/*
 * One entry of Tower.towerUpgrades: description, attack and impact time.
 */
using System;

[Serializable]
public class TowerUpgrade {
	public string description;
	public float attack;
	public float timeImpact;
}
