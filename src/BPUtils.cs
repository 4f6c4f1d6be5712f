using UnityEngine;

public static class BPUtils {

	/// <summary>
	/// The T in the scene, else the T of a new instance of the Resources prefab at path.
	/// </summary>
	public static T FindOrLoadResource<T>(string path) where T : Component {
		T comp = Object.FindObjectOfType<T> ();
		if (comp == null) {
			var obj = Object.Instantiate (Resources.Load (path)) as GameObject;
			comp = obj.GetComponent<T> ();
		}
		return comp;
	}
}
