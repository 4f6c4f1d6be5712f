/*
 * Serializable pairing of a HOTween path with an arrow direction.
 */
using System;
using UnityEngine;
using Holoville.HOTween.Path;
[Serializable]
public class WayPointEnemy
{

	public HOPath hoPath;
	public ArrowManager.DirectionArrow arrow;
}
