/*
 * Forwards any object to Unity's Debug.Log for the console.
 */
using UnityEngine;

public static class BPDebug {

	public static void LogMessage(object message) {
		Debug.Log (message);
	}
}
