/*
 * Represents one loadout slot that shows an equipped tower's icon and cost. Put fills the slot,
 * records the tower in GameSharedPref and scales it in. Clicking a filled slot clears that record
 * and shrinks the icon, unless SelectionManager refuses removal. After the shrink,
 * SelectionManager repositions the slots and the matching TowerSelectionItem's highlight is turned
 * off.
 */
using UnityEngine;
using DG.Tweening;
using Torronor;

public class SelectionItem : MonoBehaviour {
	public UISprite iconSprite;
	public UILabel txtCost;
	public TowerAI towerAI {get;set;}
	public bool HasPut { get; set; }

	void OnClick(){
		SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		// The refusal check runs before any state changes, so a refused click leaves the slot
		// exactly as it was.
		if (SelectionManager.Instance.CantNotRemove ())
			return;
		// HasPut is cleared at once, so a second click during the 0.4 s shrink fails this test and
		// does nothing.
		if (iconSprite.gameObject.activeSelf && HasPut) {
			HasPut = false;
			GameSharedPref.RemoveTowerSelection (towerAI.towerAnim);
			txtCost.gameObject.SetActive (false);
			iconSprite.transform.DOScale (0, 0.4f).SetEase (Ease.OutCirc).OnComplete (() => {
				// The renaming, repositioning and hiding all wait until the shrink animation
				// completes.
				gameObject.name = "z";
				SelectionManager.Instance.ResetPositionPutTower ();
				iconSprite.gameObject.SetActive (false);
				var towerSelectionItem = SelectionManager.Instance.GetTowerSelectionItem (towerAI.towerAnim);
				towerSelectionItem.ResetLightSelect ();
			});
		}
	}

	public void Put(TowerAI towerAI){
		txtCost.gameObject.SetActive (true);
		iconSprite.gameObject.SetActive (true);
		this.towerAI = towerAI;
		HasPut = true;
		iconSprite.spriteName = towerAI.towerAnim;
		GameSharedPref.SetTowerSelection (towerAI.towerAnim);
		// The slot is renamed after the tower's icon image before ResetPositionPutTower runs.
		gameObject.name = towerAI.iconImage.ToString ();
		// The icon and cost label start at scale zero so that both grow to full size over 0.4 s.
		iconSprite.transform.localScale = Vector3.zero;
		iconSprite.transform.DOScale (1, 0.4f).SetEase (Ease.OutCirc);
		
		txtCost.transform.localScale = Vector3.zero;
		txtCost.transform.DOScale (1, 0.4f).SetEase (Ease.OutCirc);
		
		SelectionManager.Instance.ResetPositionPutTower ();
		txtCost.text = towerAI.cost + "$";
	}
}
