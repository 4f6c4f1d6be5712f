/// <summary>
/// The tower component on tower prefabs; the placing, shooting and stats are Tower's.
/// </summary>
public class TowerAI : Tower {
}
