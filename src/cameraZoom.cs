/*
 * Once isZooming is set, eases the orthographic size from its Start value to endSize. SmoothStep
 * clamps t, so the zoom takes one second; since t is never reset, a later endSize is applied at
 * once.
 */
using UnityEngine;

public class cameraZoom : MonoBehaviour {

	public Camera cam;
	private float startSize;
	public float endSize;
	private float t;
	public bool isZooming;

	void Start () {
		startSize = cam.orthographicSize;
	}
	
	void Update () {
		if (isZooming == true) {
			t += Time.deltaTime;
			cam.orthographicSize = Mathf.SmoothStep (startSize, endSize, t);
		}
	}
}
