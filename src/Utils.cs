using UnityEngine;

public static class Utils {

	/// <summary>
	/// Instantiates the Resources prefab at path, named after the last path segment, under parent.
	/// </summary>
	public static GameObject LoadPrefab(string path, bool setActive, bool dontDestroyOnLoad, Transform parent) {
		var obj = Object.Instantiate (Resources.Load (path)) as GameObject;
		string[] arrName = path.Split (new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
		obj.name = arrName [arrName.Length - 1];
		if (parent != null) {
			obj.transform.parent = parent;
		}
		if (dontDestroyOnLoad) {
			Object.DontDestroyOnLoad (obj);
		}
		obj.SetActive (setActive);
		return obj;
	}

	public static void SortSpriteTk2d(tk2dSprite sprite, int order) {
		sprite.SortingOrder = order;
	}
}
