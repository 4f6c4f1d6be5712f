using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Torronor;

/// <summary>
/// Tower selection screen: the list of all towers and the slots of the equipped ones.
/// </summary>
public class SelectionManager : SingletonGame<SelectionManager> {
	public List<SelectionItem> selectionItemList;
	public UIGrid gridTower;
	public UIGrid gridSelection;
	public TowerSelectionItem towerSelectionItemPref;
	public UILabel txtMoney;

	List<TowerSelectionItem> towerSelectionItemList = new List<TowerSelectionItem> ();

	void Start () {
		txtMoney.text = GameSharedPref.GetCoin () + "$";

		foreach (TowerAI towerAI in TowerConfig.Instance.towerList) {
			GameObject go = NGUITools.AddChild (gridTower.gameObject, towerSelectionItemPref.gameObject);
			TowerSelectionItem item = go.GetComponent<TowerSelectionItem> ();
			item.towerAI = towerAI;
			item.Init ();
			towerSelectionItemList.Add (item);
		}
		gridTower.Reposition ();

		foreach (string towerAnim in GameSharedPref.GetTowerSelectionList ()) {
			if (!string.IsNullOrEmpty (towerAnim)) {
				selectionItemList.First (d => !d.HasPut).Put (TowerConfig.Instance.GetTowerPref (towerAnim));
			}
		}
	}

	/// <summary>
	/// True when at most one tower is equipped, so the last one stays.
	/// </summary>
	public bool CantNotRemove(){
		return selectionItemList.Count (d => d.HasPut) <= 1;
	}

	public TowerSelectionItem GetTowerSelectionItem(string towerAnim){
		return towerSelectionItemList.FirstOrDefault (d => d.towerAI.towerAnim == towerAnim);
	}

	public void ResetPositionPutTower(){
		gridSelection.Reposition ();
	}

	public void UpdateMoney(int delta){
		GameSharedPref.SetCoin (delta);
		txtMoney.text = GameSharedPref.GetCoin () + "$";
	}
}
