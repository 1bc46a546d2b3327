// Stand-in for the Simple Waypoint System asset's path mover: only what MatadorMout calls.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public bool stopped;

		public void Stop () {
			stopped = true;
		}
	}
}
