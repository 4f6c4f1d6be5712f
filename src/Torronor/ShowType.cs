/*
 * Chooses between showing a number or a timer, as values 0 and 1.
 */
using UnityEngine;
namespace Torronor
{
	public enum ShowType
	{
		ShowNumber,
		ShowTimer
	}
}
