/*
 * Activates every object in obj the first frame this object's enemyHealth is at or below zero
 * while eh is set. Clearing eh makes it fire once, so eh must start true in the Inspector.
 */
using UnityEngine;

public class TriggerActivator : MonoBehaviour {

	public GameObject[] obj;
	private enemyHealth eH;
	public bool eh;

	void Start () {
		eH = GetComponent<enemyHealth> ();
	}
	
	void Update () {
		if (eh == true && eH.currentHealth <= 0) {
			eh = false;
			foreach (GameObject go in obj) {
				go.SetActive (true);

			}
		}
	}
}
