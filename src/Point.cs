/*
 * A serializable pair holding an enemy direction and an integer way.
 */
using System;
[Serializable]public class Point
{
	public EnemyDirection direction;
	public int way;
}
