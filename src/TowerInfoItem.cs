/*
 * Fills one tower info card from a TowerAI: icon, name, and stat lines made of decoded text around
 * the tower's values. It also shows a target label chosen from the feature and type, the buy and
 * upgrade costs, and the first upgrade's text.
 */
using UnityEngine;

public class TowerInfoItem : MonoBehaviour {
	public UISprite iconTower;
	public UILabel txtTowerName;
	public UILabel txtAttack;
	public UILabel txtRange;
	public UILabel txtTimeAttack;
	public UILabel txtTimeImpact;
	public UILabel txtUpgrade1;
	public UILabel txtCost;

	TowerAI towerAI;

	public void SetTowerInfo (TowerAI towerAI) {
		this.towerAI = towerAI;

		// Half the cost plus 12 percent, rounded down: a cost of 100 gives 50 + 12 = 62.
		int upgradeCost = Mathf.FloorToInt(towerAI.cost / 2 + towerAI.cost * 0.12f);

		iconTower.spriteName = towerAI.towerAnim;
		txtTowerName.text = towerAI.towerName;
		txtAttack.text = EncryptManager.decode("NwFaFQsCDltOM0ZFaDIuL2gnMw==") + towerAI.attack.ToString() + EncryptManager.decode("VjFjMzNEcw==");

		string target = string.Empty;

		// No feature picks one of two labels, with laser and rocket sharing one; MultiTarget picks
		// a third; any other feature leaves the label empty.
		if(towerAI.towerFeature == TowerFeature.None){
			if(towerAI.towerType == TowerType.Laser || towerAI.towerType == TowerType.Rocket){
				target = EncryptManager.decode("FwdLFUgdTxMJDQI=");
			}else{
				target = EncryptManager.decode("BRxAEwQMDhUPGhEQWg==");
			}
		}else if(towerAI.towerFeature == TowerFeature.MultiTarget){
			target = EncryptManager.decode("FwdBAQYNDhUPGhEQWg==");
		}

		txtRange.text = EncryptManager.decode("JBRAEw1JFEE1WEYzaDIuL2g8") + towerAI.range.ToString() + EncryptManager.decode("VgFHGA0adUwzRFY=") + target;
		txtTimeAttack.text = EncryptManager.decode("IhxDEUgoWhUPCx1VFFQzWR4nKC4wM2gp") + towerAI.timeAttack.ToString() + EncryptManager.decode("VgZLFwcHShI1RSs=");
		txtTimeImpact.text = EncryptManager.decode("JRlBA0hTDjpeWDAzaDIuL3M=") + towerAI.timeImpact.ToString() + EncryptManager.decode("VgZLFwcHShI1RSs=");

		txtCost.text = EncryptManager.decode("NRpdAEhTDjpeWDAzaDIuL3M=") + towerAI.cost + EncryptManager.decode("Ui4DKURJWxEJGhcRS1RSSXVRXi4wM2gyLjQ=") + upgradeCost + EncryptManager.decode("Ui4DKQ==");

		// Only the first upgrade is shown, so towerUpgrades needs at least one entry.
		txtUpgrade1.text = EncryptManager.decode("IwVJBgkNS0EaBwEQXFRSSQ==") + GetString(towerAI.towerUpgrades[0]);

		// Zero-valued lines are hidden, and nothing here turns them back on for a reused card.
		if(towerAI.attack == 0){
			txtAttack.gameObject.SetActive(false);
		}

		if(towerAI.timeImpact == 0){
			txtTimeImpact.gameObject.SetActive(false);
		}
	}

	string GetString(TowerUpgrade towerUpgrade){
		// Swaps two placeholder tokens in the description for the upgrade's attack and timeImpact
		// values.
		return towerUpgrade.description.Replace(EncryptManager.decode("LRRz"), towerUpgrade.attack.ToString()).Replace(EncryptManager.decode("LQFHKQ=="), towerUpgrade.timeImpact.ToString()); 
	}
}
