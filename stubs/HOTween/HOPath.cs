// Stand-in for HOTween's path component (Holoville.HOTween.Path): a path's waypoints; its object's name is the path name.
using UnityEngine;

namespace Holoville.HOTween.Path
{
	public class HOPath : MonoBehaviour
	{
		public Vector3[] waypoints;
	}
}
