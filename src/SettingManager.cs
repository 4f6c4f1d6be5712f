using UnityEngine;
using Torronor;

/// <summary>
/// Shows the map's slot grid only while a tower is dragged.
/// </summary>
public class SettingManager : SingletonGame<SettingManager> {

	GameObject grid;

	/// <summary>
	/// Called once the map prefab is loaded.
	/// </summary>
	public void Init()
	{
		grid = MapManager.Instance.grid;
		HideGrid ();
	}

	public void ShowGrid()
	{
		grid.SetActive (true);
	}

	public void HideGrid()
	{
		grid.SetActive (false);
	}
}
