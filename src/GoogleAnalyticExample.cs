/*
 * Draws one 100-by-100 button, centered at the top of the screen. Pressing it does nothing.
 */
using UnityEngine;

public class GoogleAnalyticExample : MonoBehaviour 
{
	void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width / 2 - 50, 0, 100, 100), "Send Invite Event"))
		{
		}
	}
}
