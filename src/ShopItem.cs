/*
 * Represents one purchasable shop entry. Awake finds two child labels by decoded names and shows
 * money and cost. A click plays a sound and starts an in-app purchase for sku. On success, the
 * callback reports the sale, passes cost to GameSharedPref.SetCoin, refreshes ShopManager's label
 * and shows a popup; on failure it shows an error popup.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
	private UILabel txtMoney;
	private UILabel txtCost;

	public string sku;
	public float money;
	public int cost;


	void Awake(){
		// FindChild returns null for a missing name, and GetComponent would then throw, so both
		// named children must exist.
		txtMoney = transform.FindChild (EncryptManager.decode ("Ig1aOQcHSxg=")).GetComponent<UILabel> ();
		txtCost = transform.FindChild (EncryptManager.decode("Ig1aNwcaWg==")).GetComponent<UILabel> ();
		txtMoney.text = money + "$";
		// money is shown with a dollar sign, while cost is shown as a bare number.
		txtCost.text = cost.ToString ();
	}

	public void OnClick(){
		Torronor.SoundManager.Instance.PlaySound (EncryptManager.decode ("IzxxFh0dWg4AWg=="));
		Torronor.Singleton<Torronor.InAppManager>.Instance.PurchaseProduct (sku, (Torronor.PurchaseCallBack purchase) => {
			if (purchase.success) {
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.InAppSuccess , EncryptManager.decode("JQBNFw0aXUESSCU+e1RSSQ==")+sku + EncryptManager.decode("VgkOOQcHSxhOUlY=")+money + EncryptManager.decode("VgkONwcAQEFUSA==")+cost);
				GameSharedPref.SetCoin (cost);
				ShopManager.Instance.UpdateMoney ();
				PopupConfirm.Instance.Show (EncryptManager.decode("JQBNFw0aXQ=="), EncryptManager.decode("LxpbVBoMTQQHHhNV") + cost + EncryptManager.decode("VhZBHQYa"), null);
			} else {				
				PopupConfirm.Instance.Show (EncryptManager.decode("MBRHGA0N"), EncryptManager.decode("JgBcFwAIXQROLhccQhEMSA=="), null);
			}
		});
		
	}
}
