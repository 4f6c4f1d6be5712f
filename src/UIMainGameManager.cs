using UnityEngine;
using Torronor;

/// <summary>
/// Round UI state: whether a tower is being dragged, and the tower panel moved aside meanwhile.
/// </summary>
public class UIMainGameManager : SingletonGame<UIMainGameManager> {

	public static bool IsTouch;

	Vector3 panelPosition;

	/// <summary>
	/// Moved off screen, not deactivated: the dragged item in the panel still gets its mouse
	/// events.
	/// </summary>
	public void HidePanelTower()
	{
		panelPosition = GameManager.Instance.panelTower.localPosition;
		GameManager.Instance.panelTower.localPosition = panelPosition + new Vector3 (0f, -10f, 0f);
	}

	public void ShowPanelTower()
	{
		GameManager.Instance.panelTower.localPosition = panelPosition;
	}
}
