/*
 * Switches whatever enters this trigger from moving to melee. A Unit gets unitMelee enabled and
 * unitWalk disabled; the Player gets commanderWalk disabled and unitMelee enabled. Each tagged
 * object must carry those components.
 */
using UnityEngine;

public class TRIGGERkostil : MonoBehaviour {
	void OnTriggerEnter (Collider other){
		

		if(other.gameObject.tag == "Unit"){
			unitMelee uMelee = other.gameObject.GetComponent<unitMelee>();
			uMelee.en = true;
			unitWalk uWalk = other.gameObject.GetComponent<unitWalk>();
			uWalk.en = false;
		}


		if (other.gameObject.tag == "Player") {
			commanderWalk cWalk = other.gameObject.GetComponent<commanderWalk> ();
			cWalk.en = false;
			unitMelee cMelee = other.gameObject.GetComponent<unitMelee>();
			cMelee.en = true;
		} 
	}
}
