// Stand-in for Google Analytics v3's ScreenTrack component (nothing in the game calls it).
using UnityEngine;

public class ScreenTrack : MonoBehaviour
{
}
