/*
 * Drives the menu screens (world map, tower selection, achievements, shop and tower info) by
 * tapping named objects and checking which scene or popup follows. Each test starts from a booted
 * install, so every one begins with 500 coins and the first tower bought and selected. The
 * expected popup texts are held encoded and are decoded here only to compare them. Changes to the
 * shared tower config are put back in finally.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScreensTests
{
	static string Anim(int i) { return TowerConfig.Instance.towerList[i].towerAnim; }
	static bool Popup() { return PopupConfirm.Instance.panel.activeSelf; }
	static string Item(int n) { return "TowerSelectionItem(Clone)#" + n; }

	[Fact]
	public void WorldMap()
	{
		G.Boot();
		Assert.Equal(500, GameSharedPref.GetCoin());
		Assert.True(GameSharedPref.IsTowerBuy(Anim(0)));
		Assert.Equal(new[] { Anim(0) }, GameSharedPref.GetTowerSelectionList());
		// The world map does not reset a balance that is already saved: opening it again keeps 500
		// minus 100, which is 400.
		GameSharedPref.SetCoin(-100);
		G.Open(Constants.WORLD_SCENE);
		Assert.Equal(400, GameSharedPref.GetCoin());
		// Level 2 is still locked, so the tap stays on the world map.
		Host.Tap("WorldManager", "PlayLevel", 2, 2);
		Assert.NotNull(Host.Find("WorldManager"));
		Host.Tap("WorldManager", "PlayLevel", 1, 2);
		Assert.Equal(new[] { 1, 2 }, new[] { GameSharedPref.GetCurrentLevel(), GameSharedPref.GetCurrentMode() });
		Assert.NotNull(Host.Find("SelectionManager"));
		// Each entry pairs a world button with the manager of the scene it opens, and the world
		// map is opened again before each tap.
		foreach (var b in new[] { "Achievement:AchievementSceneManager", "TowerInfo:TowerInfoScene", "MoreGame:MoreGameManager" })
		{
			G.Open(Constants.WORLD_SCENE);
			Host.Tap("WorldManager", "OnClick" + b.Split(':')[0]);
			Assert.NotNull(Host.Find(b.Split(':')[1]));
		}
	}

	[Fact]
	public void Selection()
	{
		G.Boot(Constants.UPGRADE_SCENE);
		var m = SelectionManager.Instance;
		// The upgrade scene holds one item for each of the four towers.
		Assert.Equal(4, Object.FindObjectsOfType<TowerSelectionItem>().Length);
		Assert.Equal(Anim(0), m.selectionItemList[0].towerAI.towerAnim);
		Host.Tap(Item(2), "OnButtonBuyClick");
		// Buying the second tower takes 500 down to 200.
		Assert.Equal("200$", m.txtMoney.text);
		Assert.Equal(Anim(1), m.selectionItemList[1].towerAI.towerAnim);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.BuyTowers));
		// Tapping the object named 1 and waiting half a second leaves only the second tower
		// selected and turns off the first item's light.
		Host.Tap("1");
		Engine.RunSeconds(0.5f);
		Assert.Equal(new[] { Anim(1) }, GameSharedPref.GetTowerSelectionList());
		Assert.False(Host.Find(Item(1)).GetComponent<TowerSelectionItem>().lightSelect.gameObject.activeSelf);
		G.Play();
		Assert.NotNull(Host.Find("ItemRocket(Clone)"));
		Assert.Null(Host.Find("ItemGun(Clone)"));
	}

	[Fact]
	public void SelectionRules()
	{
		G.Boot(Constants.UPGRADE_SCENE);
		// 500 coins are not enough for the fourth tower, so the shop opens instead.
		Host.Tap(Item(4), "OnButtonBuyClick");
		Assert.NotNull(Host.Find("ShopManager"));
		Host.Tap("ShopManager", "OnClickBackToSelectionScene");
		Engine.RunFrames(1);
		Host.Tap("1");
		// After the way back, tapping 1 marks the first item as placed.
		Assert.True(SelectionManager.Instance.selectionItemList[0].HasPut);
		Host.Tap(Item(1), "OnIconClick");
		Assert.Equal(EncryptManager.decode("Ih1PAEg+SwAeBxhVRwdIDF8UBxgGEEpUCQVcBA8MD1s="), PopupConfirm.Instance.txtMessage.text);
		PopupConfirm.Instance.OnClickOk();
		GameSharedPref.SetCoin(1000);
		// Buys from the fourth item down to the second, which must give the tesla and laser equip
		// counts and show no popup.
		for (int i = 4; i > 1; i--) Host.Tap(Item(i), "OnButtonBuyClick");
		Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.EquipTesla));
		Assert.Equal(1, PlayerPrefs.GetInt(AchivementManager.EquipLaser));
		Assert.False(Popup());
		// Three towers are now selected, and the next icon tap shows a popup with a different
		// message.
		Assert.Equal(3, GameSharedPref.GetTowerSelectionList().Count);
		Host.Tap(Item(2), "OnIconClick");
		Assert.True(Popup());
		Assert.Equal(EncryptManager.decode("LxpbUxoMDgcbBBpVWxoNGFsIHkgFGkMRSB1BFgsaBVs="), PopupConfirm.Instance.txtMessage.text);
		Host.Tap("MenuManager", "OnClickAddMoney");
		Assert.NotNull(Host.Find("ShopManager"));
		G.Open(Constants.UPGRADE_SCENE);
		Host.Tap("MenuManager", "OnClickButtonBackToWorld");
		Assert.NotNull(Host.Find("WorldManager"));
		G.Open(Constants.UPGRADE_SCENE);
		// The Escape key is read on the next frame, which then leads back to the world map.
		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrames(1);
		Assert.NotNull(Host.Find("WorldManager"));
	}

	[Fact]
	public void AchievementScreen()
	{
		G.Boot();
		var a = AchivementManager.Instance;
		// A hundred infantry additions are enough to complete the first tier, which is then shown
		// as the item named -1 at the top of the list.
		for (int i = 0; i < 100; i++) a.AddObject(AchivementManager.Infantry);
		a.CheckAchievement();
		G.Open(Constants.ACHIEVEMENT_SCENE);
		Assert.Equal(a.achieList.Count, Object.FindObjectsOfType<AchievementItem>().Length);
		Assert.Equal(0, Host.Find("-1").transform.localPosition.y);
		Host.Tap("-1", "OnClickReward");
		// The reward adds 500 to the 500 held, marks the tier as passed, shows a popup and reports
		// both to analytics and to the social service.
		Assert.Equal(1000, GameSharedPref.GetCoin());
		Assert.True(a.IsPassed(AchivementManager.Infantry, 0));
		Assert.True(Popup());
		Assert.True(G.Has("analytics event: AchievementSuccess"));
		Assert.True(G.Has("social: report progress ACHIEVEMENT_ID_01 100"));
		Host.Tap("AchievementSceneManager", "OnClickExit");
		Assert.NotNull(Host.Find("WorldManager"));
		G.Open(Constants.ACHIEVEMENT_SCENE);
		// A tier that has been collected is not listed again.
		Assert.Null(Host.Find("-1"));
		Engine.PressKey(KeyCode.Escape);
		Engine.RunFrames(1);
		Assert.NotNull(Host.Find("WorldManager"));
	}

	[Fact]
	public void ShopUnpaid()
	{
		G.Boot(Constants.SHOP_SCENE);
		Assert.Equal("500$", ShopManager.Instance.txtMoney.text);
		Host.Tap("Shop1");
		// The first shop item charges nothing by itself, so the coins stay at 500 and a popup is
		// shown.
		Assert.Equal(500, GameSharedPref.GetCoin());
		Assert.True(Popup());
		Assert.Equal(EncryptManager.decode("MBRHGA0N"), PopupConfirm.Instance.txtTitle.text);
	}

	[Fact]
	public void ShopPaid()
	{
		G.Boot(Constants.SHOP_SCENE);
		Host.Tap("Shop2");
		// The private static purchase event is read through reflection and called as though the
		// store had confirmed the coins_5000 item, which adds 5000 to the 500 held.
		var paid = typeof(OnePF.OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static);
		((Action<OnePF.Purchase>)paid.GetValue(null))(OnePF.Purchase.CreateFromSku("coins_5000"));
		Assert.Equal(5500, GameSharedPref.GetCoin());
		Assert.Equal("5500$", ShopManager.Instance.txtMoney.text);
		Assert.Equal(EncryptManager.decode("JQBNFw0aXQ=="), PopupConfirm.Instance.txtTitle.text);
		Assert.True(G.Has("analytics event: InAppSuccess"));
	}

	[Fact]
	public void TowerInfo()
	{
		G.Boot();
		var gun = TowerConfig.Instance.towerList[0];
		// The gun's cost, attack and buying price are changed only while the scene builds its
		// rows; finally sets them back to 100, 5 and 0.
		gun.cost = 105; gun.attack = 0; gun.buyCost = 700;
		try { G.Open(Constants.TOWER_INFO_SCENE); }
		finally { gun.cost = 100; gun.attack = 5; gun.buyCost = 0; }
		var rows = Object.FindObjectsOfType<TowerInfoItem>();
		// The rows are read in the order the engine gives them, which puts the gun last.
		Assert.Equal(new[] { "Rocket", "Laser", "Tesla", "Gun" }, rows.Select(r => r.txtTowerName.text));
		Assert.Contains(EncryptManager.decode("Ui4DKURJWxEJGhcRS1RSSXVRXi4wM2gyLjQ=") + "64" + EncryptManager.decode("Ui4DKQ=="), rows[3].txtCost.text);
		Assert.Contains(EncryptManager.decode("Ui4DKURJWxEJGhcRS1RSSXVRXi4wM2gyLjQ=") + "93" + EncryptManager.decode("Ui4DKQ=="), rows[0].txtCost.text);
		// The attack line is hidden only on the gun's row, because its attack was set to 0; only
		// the third row shows the time line.
		Assert.Equal(new[] { true, true, true, false }, rows.Select(r => r.txtAttack.gameObject.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, rows.Select(r => r.txtTimeImpact.gameObject.activeSelf));
	}
}
