/*
 * Represents a catalog card for one tower, from which the player can buy the tower with coins and
 * equip it into a free SelectionItem slot. Init fills the labels and chooses the bought or locked
 * sprites from GameSharedPref. It lights the highlight when TowerConfig reports the tower as
 * placed. Buying deducts buyCost through SelectionManager and then equips without a warning.
 * Clicking the icon of a bought tower equips it and warns when no slot is free. SelectionItem
 * turns the highlight off again through ResetLightSelect.
 */
using UnityEngine;
using DG.Tweening;
using Torronor;
using System.Linq;

public class TowerSelectionItem : MonoBehaviour {
	public UILabel txtName;
	public UILabel txtDescription;
	public UILabel txtCost;
	public UILabel txtCostBuy;
	public UISprite icon;
	public GameObject buttonBuy;
	public UISprite khungicon;
	public UISprite lightSelect;
	public TowerAI towerAI {get;set;}

	/// <summary>
	/// towerAI must be assigned before this runs, because every line reads it.
	/// </summary>
	public void Init(){
		txtName.text = towerAI.towerName;
		txtDescription.text = towerAI.description;
		txtCost.text = towerAI.buyCost + "$";
		txtCostBuy.text = towerAI.cost + "$";
		if (GameSharedPref.IsTowerBuy (towerAI.towerAnim)) {
			icon.spriteName = towerAI.towerAnim;
			buttonBuy.SetActive (false);
			khungicon.spriteName = EncryptManager.decode ("HR1bGg82RwIBBikBQQMNGw==");
			if (TowerConfig.Instance.IsTowerHasPut (towerAI.towerAnim)) {
				lightSelect.gameObject.SetActive (true);
			}
		}
		else {
			// For a locked tower, the sprite name is the animation name with a decoded suffix
			// appended.
			icon.spriteName = towerAI.towerAnim + EncryptManager.decode ("KRFHBwkLQgQK");
			khungicon.spriteName = EncryptManager.decode ("HR1bGg82RwIBBikBQQMNGw4+AgcVHg==");
		}
	}
	public void OnIconClick(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		if (!GameSharedPref.IsTowerBuy (towerAI.towerAnim)) {
			return;
		}
		EquipTower (true);
	}
	
	private void EquipTower(bool showWarning){
		// SingleOrDefault throws InvalidOperationException if two filled slots hold this tower, so
		// each tower may occupy at most one slot.
		var equippedItem = SelectionManager.Instance.selectionItemList.SingleOrDefault (d => d.HasPut && d.towerAI.towerAnim == towerAI.towerAnim);
		if (equippedItem == null) {
			// Takes the first empty slot in list order; for example, with slots 0 and 2 filled,
			// slot 1 receives the tower.
			var selectionItem = SelectionManager.Instance.selectionItemList.FirstOrDefault (d => !d.HasPut);
			if (selectionItem != null) {
				lightSelect.gameObject.SetActive (true);
				selectionItem.Put (towerAI);
				if (towerAI.towerType == TowerType.Tesla) {
					AchivementManager.Instance.AddObjectAndCheck (AchivementManager.EquipTesla);
				}
				else if (towerAI.towerType == TowerType.Laser){
					AchivementManager.Instance.AddObjectAndCheck (AchivementManager.EquipLaser);
				}

				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.EquipTower ,EncryptManager.decode("MwRbHRhJeg4ZDQRVFFQ=")+towerAI.towerName);
			}
			else {
				// A purchase passes false here, so buying with every slot full leaves the tower
				// bought but unequipped, with no popup.
				if(showWarning) {
					PopupConfirm.Instance.Show (EncryptManager.decode("IRRcGgEHSQ=="), EncryptManager.decode("LxpbUxoMDgcbBBpVWxoNGFsIHkgFGkMRSB1BFgsaBVs="), delegate() {
						
					});
				}
			}
		}
		else {
			
			// This branch runs when the tower already sits in a slot, and it only shows a popup.
			PopupConfirm.Instance.Show (EncryptManager.decode("IRRcGgEHSQ=="), EncryptManager.decode("Ih1PAEg+SwAeBxhVRwdIDF8UBxgGEEpUCQVcBA8MD1s="), delegate() {
				
			});
		}		
	}
	

	public void OnButtonBuyClick(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		// A coin count equal to buyCost is enough; for example, 300 coins afford a tower whose
		// buyCost is 300.
		if (GameSharedPref.GetCoin () >= towerAI.buyCost) {
			GameSharedPref.SetTowerBuy (towerAI.towerAnim);
			buttonBuy.SetActive (false);
			khungicon.spriteName = EncryptManager.decode ("HR1bGg82RwIBBikBQQMNGw==");
			icon.spriteName = towerAI.towerAnim;
			// The cost is passed as a negative amount, so a buyCost of 250 gives -250, and the int
			// cast drops any fractional part.
			SelectionManager.Instance.UpdateMoney ((int)(-towerAI.buyCost));
			AchivementManager.Instance.AddObjectAndCheck (AchivementManager.BuyTowers);
			// The level figure in the report is GetMaxLevel plus one.
			GoogleAnalyticManager.Instance.ReportEvent (EventCategory.BuyTower , EncryptManager.decode ("NABXVDwGWQQcSExV") + towerAI.towerName + EncryptManager.decode ("VgkONwcAQEFUSA==") + GameSharedPref.GetCoin () + EncryptManager.decode ("VgkOOQkRDg0LHhMZDk5I") + (GameSharedPref.GetMaxLevel () + 1));
			EquipTower (false);
		} else {
			// With too few coins, the player is sent to the shop scene instead.
			Application.LoadLevel (Constants.SHOP_SCENE);
		}
	}

	public void ResetLightSelect(){
		lightSelect.gameObject.SetActive (false);
	}
}
