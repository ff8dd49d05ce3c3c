using UnityEngine;

public class cameraZoomTrigger : MonoBehaviour {

	public GameObject cam;
	public float lastSize;
	/// <summary>
	/// Only the commander, tagged Player, starts the zoom; later entries just set endSize again.
	/// </summary>
	private void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			cam.GetComponent<cameraZoom> ().endSize = lastSize;
			cam.GetComponent<cameraZoom> ().isZooming = true;
		}
	}
}
