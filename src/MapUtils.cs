/*
 * Gathers the scene's tower placement spots from tagged objects on first use and caches them as
 * MapPosition entries holding an index, position, occupied flag and draw order. Every later call
 * returns that same cached list, flags included, until ResetMap clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapPosition
{
	public int id;
	public Vector3 position;
	public bool isPut;
	public int zIndex;

	public MapPosition (int id, Vector3 position, int zIndex)
	{
		this.id = id;
		this.position = position;
		this.zIndex = zIndex;
	}
}

public class MapUtils : MonoBehaviour
{
	static List<MapPosition> selectAreaList = new List<MapPosition>();

	public static List<MapPosition> GetAllSelectAreas ()
	{
		if (selectAreaList.Count > 0) {
			return selectAreaList;
		}

		GameObject[] allSelectAreas = GameObject.FindGameObjectsWithTag (EncryptManager.decode("JRBCEQsdbxMLCQ=="));

		for (int i = 0; i < allSelectAreas.Length; i++) {
			// zIndex is the y position times ten, rounded: y 1.26 gives 13.
			MapPosition mapPosition = new MapPosition (i, allSelectAreas [i].transform.position, Mathf.RoundToInt (allSelectAreas [i].transform.position.y * 10));
			selectAreaList.Add (mapPosition);
		}

		return selectAreaList;
	}

	public static void ResetMap()
	{
		selectAreaList.Clear ();
	}
}
