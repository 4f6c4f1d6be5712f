/// <summary>
/// How many targets a tower shoots; MultiTarget hits every enemy in range.
/// </summary>
public enum TowerFeature {
	None,
	MultiTarget
}
