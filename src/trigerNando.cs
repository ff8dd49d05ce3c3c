/*
 * Switches whatever enters to shooting only. The Player gets commanderShoot on and its walking and
 * melee off; a Unit gets the same with unitShoot and unitWalk. For the Player it also clears the
 * child TextMesh twelve seconds later, and each entry starts another such delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class trigerNando : MonoBehaviour {

	void OnTriggerEnter (Collider other){
		
		if (other.gameObject.tag == "Player") {
			commanderShoot cShoot = other.gameObject.GetComponent<commanderShoot> ();
			cShoot.en = true;
			commanderWalk cWalk = other.gameObject.GetComponent<commanderWalk> ();
			cWalk.en = false;
			unitMelee cMelee = other.gameObject.GetComponent<unitMelee>();
			cMelee.en = false;
			StartCoroutine (Waiter ());
		} 

		if(other.gameObject.tag == "Unit"){
			unitShoot uShoot = other.gameObject.GetComponent<unitShoot>();
			uShoot.en = true;
			unitWalk uWalk = other.gameObject.GetComponent<unitWalk>();
			uWalk.en = false;
			unitMelee uMelee = other.gameObject.GetComponent<unitMelee>();
			uMelee.en = false;
		}
	}

	IEnumerator Waiter(){
		yield return new WaitForSeconds (12f);
		TextMesh text = GetComponentInChildren<TextMesh> ();
		text.text = string.Empty;
	}
}
