/*
 * Builds the scene contents the game scripts look up. Register runs Prefabs first, then registers
 * level text, resources and one builder delegate per scene; Engine runs a builder each time its
 * scene loads. Prefabs fills the static towers, towerItems and poolPrefabs lists. Loading hands
 * the first two to TowerConfig, and Game hands the last to the SpawnPool. Loading creates the
 * persistent managers only while no SoundManager exists, so reopening it keeps the first set.
 * Builders wire each manager's public fields straight to child objects they create with Add and
 * Go.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Briraren;
using Holoville.HOTween.Path;
using PathologicalGames;
using Torronor;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The scenes, prefabs and resources the game loads: just the objects and references its scripts
/// look up, with blank placeholders for art.
/// </summary>
public static class Scenes
{
	/// <summary>The ad server's base URL, given to HTTPClientMain by the loading scene.</summary>
	public static string ServerUrl;

	/// <summary>
	/// Filled by Tower in build order; TowerConfig.towerList is given this list itself, not a copy.
	/// </summary>
	static readonly List<TowerAI> towers = new List<TowerAI>();
	static readonly List<TowerItem> towerItems = new List<TowerItem>();
	/// <summary>
	/// Holds the explosion, every bullet, every tower and both enemy prefabs, in that order; Game
	/// assigns it to the SpawnPool.
	/// </summary>
	static readonly List<Transform> poolPrefabs = new List<Transform>();
	/// <summary>
	/// Bullet's setup action reads this field, so Prefabs sets it before any bullet is built.
	/// </summary>
	static Transform explosion;

	/// <summary>
	/// Sets the parent before active, so an inactive object is already under its parent.
	/// </summary>
	static GameObject Go(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The component is added while the object is still active, and active is applied only
	/// afterwards, so passing false hides an object whose component has already been added.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		var c = Go(name, parent).AddComponent<T>();
		c.gameObject.SetActive(active);
		return c;
	}

	/// <summary>
	/// The object is named after the type and survives scene loads.
	/// </summary>
	static T Keep<T>() where T : Component
	{
		var c = Add<T>(typeof(T).Name);
		Object.DontDestroyOnLoad(c.gameObject);
		return c;
	}

	/// <summary>
	/// Engine.Prefab calls the callback with the new object; it adds T, runs set on it, and the T
	/// on the returned object is handed back.
	/// </summary>
	static T Prefab<T>(string name, Action<T> set) where T : Component
	{
		return Engine.Prefab(name, go => set(go.AddComponent<T>())).GetComponent<T>();
	}

	public static void Register()
	{
		Prefabs();
		// Each level JSON becomes a TextAsset named by a decoded prefix plus the file name without
		// extension, so 3.json is registered as the prefix followed by 3; a missing folder makes
		// Directory.GetFiles throw.
		foreach (var f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "src/Resources/Levels"), "*.json"))
			Engine.RegisterResource(EncryptManager.decode("GhBYEQQ=") + Path.GetFileNameWithoutExtension(f), new TextAsset(File.ReadAllText(f)));
		// ItemAd's fallback image when a download fails.
		Engine.RegisterResource(EncryptManager.decode("GBBZKw8IQwQ="), new Texture2D(1, 1));
		// Builders are delegates, so every load of a scene creates fresh objects.
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene(Constants.WORLD_SCENE, () => {
			Add<WorldManager>("WorldManager");
			Popup();
			Add<CrossAdsTest>("CrossAdsTest");
			Add<GoogleAnalyticExample>("GoogleAnalyticExample");
			var exit = Add<TorronorPopupExit>("PopupExit");
			// The ad item is created inactive under the exit popup, with a UITexture added to it.
			exit.itemAd = Add<ItemAd>("ItemAd", exit.transform, false);
			exit.itemAd.gameObject.AddComponent<UITexture>();
			exit.itemAd.displayType = DisplayTypeAd.Big;
			// Puts the exit popup at (2000, 2000, 2000) in local space.
			exit.transform.localPosition = Vector3.one * 2000;
		});
		Engine.RegisterScene(Constants.UPGRADE_SCENE, Selection);
		Engine.RegisterScene(Constants.GAME_SCENE, Game);
		Engine.RegisterScene(Constants.SHOP_SCENE, () => {
			Add<ShopManager>("ShopManager").txtMoney = Add<UILabel>("Money");
			// These SKUs match the Android list given to InAppManager in Loading.
			ShopItem("Shop1", "coins_1000", 0.99f, 1000);
			ShopItem("Shop2", "coins_5000", 3.99f, 5000);
			Popup();
		});
		// This prefab is built once during Register and shared by every load of the achievement
		// scene.
		var achievementItem = Prefab<AchievementItem>("AchievementItem", a => {
			var t = a.transform;
			a.txtDescription = Add<UILabel>("Description", t);
			a.buttonGetReward = Go("ButtonReward", t);
			a.iconTick = Add<UISprite>("Tick", t);
			a.txtReward = Add<UILabel>("Reward", t);
			a.txtCoinReward = Add<UILabel>("CoinReward", t);
		});
		Engine.RegisterScene(Constants.ACHIEVEMENT_SCENE, () => {
			var m = Add<AchievementSceneManager>("AchievementSceneManager");
			m.itemPref = achievementItem;
			m.gridMain = Add<UIGrid>("Grid");
			Popup();
		});
		var towerInfoItem = Prefab<TowerInfoItem>("TowerInfoItem", i => {
			var t = i.transform;
			i.iconTower = Add<UISprite>("Icon", t);
			i.txtTowerName = Add<UILabel>("Name", t);
			i.txtAttack = Add<UILabel>("Attack", t);
			i.txtRange = Add<UILabel>("Range", t);
			i.txtTimeAttack = Add<UILabel>("TimeAttack", t);
			i.txtTimeImpact = Add<UILabel>("TimeImpact", t);
			i.txtUpgrade1 = Add<UILabel>("Upgrade", t);
			i.txtCost = Add<UILabel>("Cost", t);
		});
		Engine.RegisterScene(Constants.TOWER_INFO_SCENE, () => {
			var s = Add<TowerInfoScene>("TowerInfoScene");
			s.towerInfoPref = towerInfoItem.gameObject;
			s.gridMain = Add<UIGrid>("Grid");
			Popup();
		});
		// One setup action gives both more-games prefabs the same Name and Image children.
		Action<MoreGameItem> moreGameItem = i => {
			i.txtName = Add<UILabel>("Name", i.transform);
			i.image = Add<UITexture>("Image", i.transform);
		};
		var item = Prefab("MoreGameItem", moreGameItem);
		var itemP = Prefab("MoreGameItemP", moreGameItem);
		Engine.RegisterScene(Constants.MORE_GAME_SCENE, () => {
			var m = Add<MoreGameManager>("MoreGameManager");
			m.item = item;
			m.itemP = itemP;
			m.grid = Add<UIGrid>("Grid");
			m.screenType = ScreenType.Landscape;
			Popup();
		});
	}

	static void Loading()
	{
		// LoadingManager and its label are rebuilt on every load, before the guard below.
		Add<LoadingManager>("LoadingManager").txtLoading = Add<UILabel>("Loading");
		// The persistent managers are made once; reopening the scene keeps the ones there are.
		if (Object.FindObjectOfType<SoundManager>() != null) return;
		var sound = Keep<SoundManager>();
		sound.musics = new List<AudioClip>();
		sound.sounds = new List<AudioClip>();
		// Five clips, two named by decoded strings and three by plain names; they carry names
		// only.
		foreach (var n in new[] { EncryptManager.decode("IzxxFh0dWg4A"), EncryptManager.decode("IzxxFh0dWg4AWg=="), "ExplosionRocket", "PutTowerToMap", "TowerSelect" })
			sound.sounds.Add(new AudioClip { name = n });
		var admob = Keep<AdmobManager>();
		admob.admobConfig = new AdmobConfig { bannerShow = true, interShow = true, showType = 0, interNumberShow = 2 };
		admob.loadAdmob = true;
		// Reads ServerUrl when the scene loads, not when Register runs.
		Keep<HTTPClientMain>().url = ServerUrl;
		var ads = Keep<TorronorAdManager>();
		ads.userId = "user1";
		ads.gameId = "game1";
		ads.moregamebackScene = Constants.WORLD_SCENE;
		ads.autoLoadAd = true;
		Keep<AchivementManager>();
		var gps = Keep<GPSManager>();
		// A chained assignment sets both flags to true.
		gps.IsActive = gps.IsAuthenticate = true;
		gps.LeaderBoards = new List<string> { GPGSids.leaderboard_stars, GPGSids.leaderboard_levels, GPGSids.leaderboard_scores };
		var fb = Keep<FBManager>();
		fb.InitFacebook = fb.InitGCM = fb.InitAdFlyer = true;
		fb.googleProject = "google-project";
		fb.oneSignalId = "onesignal-app";
		fb.adFlyerKey = "appsflyer-key";
		var iap = Keep<InAppManager>();
		iap.skuListAndroid = new List<string> { "coins_1000", "coins_5000" };
		iap.skuListIOS = new List<string>();
		iap.skuListWP = new List<string>();
		var config = Keep<TowerConfig>();
		// Passes the same lists Prefabs filled, so TowerConfig sees the Gun, Rocket, Laser and
		// Tesla towers in that order.
		config.towerList = towers;
		config.towerItemList = towerItems;
	}

	/// <summary>
	/// The panel starts inactive, and the labels under it are not active in hierarchy, so Host.Find
	/// skips them until PopupConfirm.Show turns the panel on.
	/// </summary>
	static void Popup()
	{
		var p = Add<PopupConfirm>("PopupConfirm");
		p.panel = Go("Panel", p.transform, false);
		p.txtTitle = Add<UILabel>("Title", p.panel.transform);
		p.txtMessage = Add<UILabel>("Message", p.panel.transform);
	}

	static void ShopItem(string name, string sku, float money, int cost)
	{
		var s = Add<ShopItem>(name);
		s.sku = sku;
		s.money = money;
		s.cost = cost;
		// The second label's name is the same decoded string as the text mesh on each TowerItem.
		Add<UILabel>(EncryptManager.decode("Ig1aOQcHSxg="), s.transform);
		Add<UILabel>(EncryptManager.decode("Ig1aNwcaWg=="), s.transform);
	}

	static void Selection()
	{
		var m = Add<SelectionManager>("SelectionManager");
		m.txtMoney = Add<UILabel>("Money");
		m.gridTower = Add<UIGrid>("GridTower");
		m.gridSelection = Add<UIGrid>("GridSelection");
		m.selectionItemList = new List<SelectionItem>();
		// Builds Slot1 to Slot3 in order; SelectionManager.Start fills the first slot without a
		// tower, so the equipped towers land in this order.
		for (int i = 1; i <= 3; i++)
		{
			var s = Add<SelectionItem>("Slot" + i, m.gridSelection.transform);
			// Icon and cost start hidden on every slot.
			s.iconSprite = Add<UISprite>("Icon", s.transform, false);
			s.txtCost = Add<UILabel>("Cost", s.transform, false);
			m.selectionItemList.Add(s);
		}
		// Built inside the scene builder, so every load of the selection scene builds this prefab
		// again.
		m.towerSelectionItemPref = Prefab<TowerSelectionItem>("TowerSelectionItem", s => {
			var t = s.transform;
			s.txtName = Add<UILabel>("Name", t);
			s.txtDescription = Add<UILabel>("Description", t);
			s.txtCost = Add<UILabel>("Cost", t);
			s.txtCostBuy = Add<UILabel>("CostBuy", t);
			s.icon = Add<UISprite>("Icon", t);
			s.buttonBuy = Go("ButtonBuy", t);
			s.khungicon = Add<UISprite>("Frame", t);
			s.lightSelect = Add<UISprite>("LightSelect", t, false);
		});
		Add<MenuManager>("MenuManager");
		Popup();
	}

	static tk2dCamera Cam(string name, float size)
	{
		// The Camera is added before tk2dCamera, so the camera already exists when tk2dCamera is
		// added.
		var cam = Go(name).AddComponent<Camera>();
		cam.orthographicSize = size;
		return cam.gameObject.AddComponent<tk2dCamera>();
	}

	static void Game()
	{
		var gm = Add<GameManager>("GameManager");
		gm.cameraGame = Cam("CameraGame", 6.4f);
		// This tag makes Camera.main return the game camera, which Host.Drag uses for its screen
		// points.
		gm.cameraGame.gameObject.tag = "MainCamera";
		gm.cameraUI = Cam("CameraUI", 3.2f);
		gm.cameraUI.gameObject.AddComponent<UIViewport>();
		gm.parentMainGame = Go("MainGame").transform;
		gm.panelTower = Go("PanelTower").transform;
		gm.txtPoint = Add<tk2dTextMesh>("Point");
		gm.txtFieldRunner = Add<tk2dTextMesh>("FieldRunner");
		gm.txtFieldRunnerTimer = Add<tk2dTextMesh>("FieldRunnerTimer");
		gm.txtCostGame = Add<tk2dTextMesh>("CostGame");
		gm.txtLevel = Add<tk2dTextMesh>("Level");
		// The pool takes its name from PoolUtils.POOL_KEY and its prefabs from the shared
		// poolPrefabs list.
		var pool = Add<SpawnPool>("Pool");
		pool.poolName = PoolUtils.POOL_KEY;
		pool.prefabs = poolPrefabs;
		Add<ModeWave>("ModeWave");
		Add<ModeTimer>("ModeTimer").txtTime = Add<tk2dTextMesh>("Time");
		var circle = Add<CircleTool>("CircleTool");
		// The circle starts hidden under the tool; CircleTool.SetParent reparents it and shows it.
		circle.circle = Add<tk2dSprite>("Circle", circle.transform, false);
		circle.upgradeSign = Go("UpgradeSign", circle.transform);
		Add<UIMainGameManager>("UIMainGameManager");
		Add<SettingManager>("SettingManager");
		// The hand, like the victory and lose panels below, starts inactive until its Show turns
		// it on.
		Add<HandTutorial>("HandTutorial").hand = Go("Hand", null, false);
		Add<TowerSound>("TowerSound");
		Add<PopupVictory>("PopupVictory").panel = Go("VictoryPanel", null, false);
		Add<PopupLose>("PopupLose").panel = Go("LosePanel", null, false);
		Popup();
	}

	static void Prefabs()
	{
		// Clearing first keeps a second Register from adding every prefab twice.
		towers.Clear();
		towerItems.Clear();
		poolPrefabs.Clear();
		explosion = Prefab<Explosion>("Explosion", e => e.duration = 0.3f).transform;
		poolPrefabs.Add(explosion);
		var machine = Bullet<BulletMachine>("BulletMachine", 10);
		var missile = Bullet<BulletMissble>("BulletMissile", 15);
		var laser = Bullet<BulletLaser>("BulletLaser", 10);
		// iconImage is the tower count plus one, so Gun gets 1 and Tesla 4; Tesla reuses the laser
		// bullet.
		Tower("Gun", EncryptManager.decode("IhpZERokTwIGARgQ"), TowerType.MachineGun, TowerFeature.None, 100, 0, 5, machine);
		Tower("Rocket", "rocket", TowerType.Rocket, TowerFeature.None, 150, 300, 15, missile);
		Tower("Laser", "laser", TowerType.Laser, TowerFeature.None, 200, 400, 10, laser);
		Tower("Tesla", "tesla", TowerType.Tesla, TowerFeature.MultiTarget, 250, 600, 8, laser);
		// Soldier has 10 hp, speed 2 and pays 10; Tank has 40 hp, speed 1 and pays 30.
		Enemy("Soldier", 10, 2, 10, AchivementManager.Infantry);
		Enemy("Tank", 40, 1, 30, AchivementManager.Tanks);
		Engine.RegisterResource("GAv3", Engine.Prefab("GAv3", go => {
			var ga = go.AddComponent<GoogleAnalyticManager>();
			ga.googleAnalytic = go.AddComponent<GoogleAnalyticsV3>();
			ga.screen = go.AddComponent<ScreenTrack>();
		}));
		var crossItem = Prefab<CrossAdsItem>("CrossAdsItem", c => {
			c.icon = Add<UITexture>("Icon", c.transform);
			c.title = Add<UILabel>("Title", c.transform);
			c.description = Add<UILabel>("Description", c.transform);
		});
		Engine.RegisterResource("CrossAdsManager", Engine.Prefab("CrossAdsManager", go => {
			var c = go.AddComponent<CrossAdsManager>();
			c.crossAdsItemPrefab = crossItem;
			c.adsIcon = Add<UITexture>("AdsIcon", go.transform);
			c.adsScroolView = Go("ScrollView", go.transform);
			c.crossAdsGrid = Add<UIGrid>("Grid", c.adsScroolView.transform);
		}));
		// Path1 runs 8 + 4 + 8 = 20 units, so Enemy.Walk gives a Soldier 20 / 2 = 10 seconds and a
		// Tank 20 seconds; Path2 is 16 units long.
		Engine.RegisterResource("Maps/Map1", Engine.Prefab("Map1", go => {
			var m = go.AddComponent<MapManager>();
			m.grid = Go("Grid", go.transform);
			m.wayPoints = new[] {
				Way("Path1", go.transform, new Vector3(-8, 2, 0), new Vector3(0, 2, 0), new Vector3(0, -2, 0), new Vector3(8, -2, 0)),
				Way("Path2", go.transform, new Vector3(-8, -4, 0), new Vector3(8, -4, 0)) };
			// Four empty slot objects at fixed positions, each given the same decoded tag.
			var slots = new[] { new Vector3(-2, 0, 0), new Vector3(2, 0, 0), new Vector3(0, -3, 0), new Vector3(4, 0, 0) };
			for (int i = 0; i < slots.Length; i++)
			{
				var s = Go("Slot" + (i + 1), go.transform);
				s.transform.position = slots[i];
				s.tag = EncryptManager.decode("JRBCEQsdbxMLCQ==");
			}
		}));
	}

	static Transform Bullet<T>(string name, float speed) where T : Bullet
	{
		// Each bullet gets its speed and the shared explosion prefab.
		var b = Prefab<T>(name, x => { x.speed = speed; x.explosion = explosion; }).transform;
		poolPrefabs.Add(b);
		return b;
	}

	static void Tower(string name, string anim, TowerType type, TowerFeature feature, int cost, float buyCost, float attack, Transform bullet)
	{
		var t = Prefab<TowerAI>(name, x => {
			x.gameObject.AddComponent<tk2dSprite>();
			x.towerAnim = anim;
			x.towerName = name;
			x.description = name + " tower";
			x.towerType = type;
			x.towerFeature = feature;
			x.cost = cost;
			x.buyCost = buyCost;
			// The upgrade doubles attack, so Gun goes from 5 to 10; timeImpact is 1 for Tesla and
			// 0 for every other tower.
			x.iconImage = towers.Count + 1;
			x.attack = attack;
			x.range = 4;
			x.timeAttack = 0.5f;
			x.timeImpact = type == TowerType.Tesla ? 1 : 0;
			x.towerUpgrades = new[] { new TowerUpgrade { description = "stronger", attack = attack * 2 } };
			x.bullet = bullet;
		});
		towers.Add(t);
		poolPrefabs.Add(t.transform);
		// Each tower also gets an Item prefab, named Item plus the tower name, that points back to
		// it.
		towerItems.Add(Prefab<TowerItem>("Item" + name, x => {
			x.gameObject.AddComponent<tk2dSprite>();
			x.tower = t;
			Add<tk2dTextMesh>(EncryptManager.decode("Ig1aNwcaWg=="), x.transform);
		}));
	}

	static void Enemy(string name, float hp, float speed, int coin, string achievement)
	{
		poolPrefabs.Add(Engine.Prefab(name, go => {
			go.layer = LayerMask.NameToLayer(EncryptManager.decode("MxtLGQEMXQ=="));
			go.AddComponent<Collider>();
			var e = go.AddComponent<Enemy>();
			e.hp = hp;
			e.speed = speed;
			e.coin = coin;
			// Points equal coins, so a Soldier kill pays 10 coins and 10 points.
			e.point = coin;
			e.achievement = achievement;
		}).transform);
	}

	static WayPointEnemy Way(string name, Transform parent, params Vector3[] points)
	{
		// MapManager.SpawnTroop picks a path by this name, so troop paths must read Path1 or
		// Path2.
		var p = Add<HOPath>(name, parent);
		p.waypoints = points;
		return new WayPointEnemy { hoPath = p };
	}
}
