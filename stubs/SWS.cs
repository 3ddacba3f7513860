// Stand-in for the Simple Waypoint System's splineMove: the game only switches it on.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour { }
}
