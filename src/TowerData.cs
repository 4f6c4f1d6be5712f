/// <summary>
/// Saved tower data; no member is read yet.
/// </summary>
public class TowerData {
}
