// Stand-in for the mini-map asset's map icon: only what EnemyBull calls.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {

	public void HideItem () {
		enabled = false;
	}
}
