/// <summary>
/// Analytics event categories; the name is sent as the category.
/// </summary>
public enum EventCategory {
	AchievementSuccess,
	EquipTower,
	BuyTower,
	InAppSuccess,
	ClickCrossAds
}
