/*
 * Toggles this object's own MeshRenderer each time the Player enters.
 */
using UnityEngine;

public class triggerActor : MonoBehaviour {

	private void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			MeshRenderer meshR = GetComponent<MeshRenderer>();
			meshR.enabled = !meshR.enabled;
		}
	}
}
