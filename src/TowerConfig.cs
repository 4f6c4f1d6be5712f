using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Persistent list of the tower prefabs and their panel items, looked up by animation name.
/// </summary>
public class TowerConfig : Torronor.Singleton<TowerConfig> {

	public List<TowerAI> towerList;
	public List<TowerItem> towerItemList;

	public override void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// The towers of the saved selection, in towerList order.
	/// </summary>
	public List<TowerAI> GetListSelectionTowerAI()
	{
		List<string> selection = GameSharedPref.GetTowerSelectionList ();
		return towerList.Where (d => selection.Contains (d.towerAnim)).ToList ();
	}

	public TowerAI GetTowerPref(string towerAnim)
	{
		return towerList.FirstOrDefault (d => d.towerAnim == towerAnim);
	}

	public TowerItem GetTowerItemByName(string towerAnim)
	{
		return towerItemList.FirstOrDefault (d => d.tower.towerAnim == towerAnim);
	}

	public bool IsTowerHasPut(string towerAnim)
	{
		return GameSharedPref.GetTowerSelectionList ().Contains (towerAnim);
	}
}
