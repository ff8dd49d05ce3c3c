using UnityEngine;

public class TRIGGERkostil : MonoBehaviour {
	/// <summary>
	/// Units and the Player entering here can only charge; walking is turned off.
	/// </summary>
	void OnTriggerEnter (Collider other){
		

		if(other.gameObject.tag == "Unit"){
			unitMelee uW3 = other.gameObject.GetComponent<unitMelee>();
			uW3.en = true;
			unitWalk uW2 = other.gameObject.GetComponent<unitWalk>();
			uW2.en = false;
		}


		if (other.gameObject.tag == "Player") {
			commanderWalk cShoot = other.gameObject.GetComponent<commanderWalk> ();
			cShoot.en = false;
			unitMelee cMellee = other.gameObject.GetComponent<unitMelee>();
			cMellee.en = true;
		} 
	}
}
