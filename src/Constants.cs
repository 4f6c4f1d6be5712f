/// <summary>
/// Scene names, level mode labels and the app's package name.
/// </summary>
public class Constants {
	/// <summary>
	/// Static rather than const because the name comes from a decode call run at type load; the
	/// other names are literals.
	/// </summary>
	public static string WORLD_SCENE = EncryptManager.decode("IRpcGAw6TQQADQ==");
	public const string GAME_SCENE = "GameScene";
	public const string SHOP_SCENE = "ShopScene";
	public const string UPGRADE_SCENE = "UpgradeScene";
	public const string ACHIEVEMENT_SCENE = "AchievementScene";
	public const string TOWER_INFO_SCENE = "TowerInfoScene";
	public const string MORE_GAME_SCENE = "MoreGameScene";

	/// <summary>
	/// Display labels for the three level modes.
	/// </summary>
	public const string EASY_MODE = "Easy";
	public const string MEDIUM_MODE = "Medium";
	public const string HARD_MODE = "Hard";

	/// <summary>
	/// The package name, kept as one constant.
	/// </summary>
	public const string PACKAGE_NAME = "com.company.towerdefense";
}
