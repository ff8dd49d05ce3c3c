using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class trigerNando : MonoBehaviour {

	/// <summary>
	/// Players are switched to shooting only, and Units to shooting only, as well.
	/// </summary>
	void OnTriggerEnter (Collider other){
		
		if (other.gameObject.tag == "Player") {
			commanderShoot cWalk = other.gameObject.GetComponent<commanderShoot> ();
			cWalk.en = true;
			commanderWalk cShoot = other.gameObject.GetComponent<commanderWalk> ();
			cShoot.en = false;
			unitMelee cMellee = other.gameObject.GetComponent<unitMelee>();
			cMellee.en = false;
			StartCoroutine (Waiter ());
		} 

		if(other.gameObject.tag == "Unit"){
			unitShoot uW1 = other.gameObject.GetComponent<unitShoot>();
			uW1.en = true;
			unitWalk uW2 = other.gameObject.GetComponent<unitWalk>();
			uW2.en = false;
			unitMelee uW3 = other.gameObject.GetComponent<unitMelee>();
			uW3.en = false;
		}
	}

	/// <summary>
	/// Clears the hint text twelve seconds after the player enters.
	/// </summary>
	IEnumerator Waiter(){
		yield return new WaitForSeconds (12f);
		TextMesh text = GetComponentInChildren<TextMesh> ();
		text.text = string.Empty;
	}
}
