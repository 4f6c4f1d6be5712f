/// <summary>
/// Four movement directions for an enemy: left, right, up, down.
/// </summary>
public enum EnemyDirection {
	Left,
	Right,
	Up,
	Down
}
