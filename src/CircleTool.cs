using UnityEngine;
using Torronor;

/// <summary>
/// The range circle under a dragged tower: coloured by whether the slot is free, with an upgrade
/// sign when the coins cover the tower's upgrade price.
/// </summary>
public class CircleTool : SingletonGame<CircleTool> {

	public tk2dSprite circle;
	public GameObject upgradeSign;

	Tower tower;

	public void SetParent(Transform parent)
	{
		tower = parent.GetComponent<Tower> ();
		circle.transform.parent = parent;
		circle.transform.localPosition = Vector3.zero;
		circle.gameObject.SetActive (true);
		CheckEnoughUpgrade ();
	}

	public void RemoveParent()
	{
		tower = null;
		circle.transform.parent = transform;
		circle.gameObject.SetActive (false);
	}

	public void ColorMerge()
	{
		circle.SetSprite ("circle_green");
	}

	public void ColorNotMerge()
	{
		circle.SetSprite ("circle_red");
	}

	/// <summary>
	/// Same upgrade price as TowerInfoItem shows: half the cost plus 12 percent, floored.
	/// </summary>
	public void CheckEnoughUpgrade()
	{
		if (tower == null) {
			return;
		}
		upgradeSign.SetActive (GameManager.Instance.costGame >= Mathf.FloorToInt (tower.cost / 2 + tower.cost * 0.12f));
	}
}
