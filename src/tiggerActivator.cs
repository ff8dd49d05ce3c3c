/*
 * Toggles the first MeshRenderer on this object or its children whenever the Player enters.
 */
using UnityEngine;

public class tiggerActivator : MonoBehaviour {
	private void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			MeshRenderer meshR = GetComponentInChildren<MeshRenderer>();
			meshR.enabled = !meshR.enabled;
		}
	}
}
