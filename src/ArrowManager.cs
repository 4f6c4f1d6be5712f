/// <summary>
/// Nested enum of four directions: left, right, up, down.
/// </summary>
public class ArrowManager {
	public enum DirectionArrow {
		Left,
		Right,
		Up,
		Down
	}
}
