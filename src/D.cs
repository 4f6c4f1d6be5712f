/*
 * Log drops its message; LogW and LogE pass theirs to the Unity console as a warning or an error.
 */
using UnityEngine;

public static class D {

	public static void  Log(System.Object message)
	{
	}

	public static void  LogW(System.Object message)
	{
		Debug.LogWarning(message);
	}

	public static void  LogE(System.Object message)
	{
		Debug.LogError(message);
	}
}
