/// <summary>
/// Level modes as stored by GameSharedPref.SetCurrentMode.
/// </summary>
public enum LEVEL_MODE {
	EASY = 1,
	NORMAL = 2,
	HARD = 3
}
