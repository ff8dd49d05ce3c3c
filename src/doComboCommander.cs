/*
 * Reads four-key combos for the commander and sends them to commanderWalk, commanderShoot and
 * unitMelee. Only shooting and walking gate input here, so a charge does not block new combos.
 */
using UnityEngine;
using control;

public class doComboCommander : MonoBehaviour {

	commanderWalk cWalk;
	commanderShoot cShoot;
	unitMelee uMelee;
	bool walkT;
	public bool UP = true;

	//Constructor for each combo available. All combos are described as an array
	control.comboSystem Walk1 = new control.comboSystem(new KeyCode[]{
		KeyCode.D, KeyCode.W, KeyCode.S,KeyCode.A
	});

	control.comboSystem Walk2 = new control.comboSystem(new KeyCode[]{
		KeyCode.A, KeyCode.W, KeyCode.S,KeyCode.D
	});

	control.comboSystem Shoot = new control.comboSystem(new KeyCode[]{
		KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D
	});

	control.comboSystem Charge = new control.comboSystem(new KeyCode[]{
		KeyCode.S, KeyCode.D, KeyCode.W, KeyCode.A
	});
	void Start () {
		walkT = true;
		cWalk = GetComponent<commanderWalk> ();
		cShoot = GetComponent<commanderShoot> ();
		uMelee = GetComponent<unitMelee> ();
	}
	/// <summary>
	/// No combo is checked while a walk or shot runs. Any stale progress is dropped on the next
	/// check, because more than half a second has passed by then.
	/// </summary>
	void Update () {
		if ( cShoot.shootComplete == true && cWalk.walkComplete == true && UP == true) {
			// check() runs before walkT is tested, so Walk1 keeps tracking keys even when it
			// cannot fire. walkT makes the two walk combos alternate, starting with Walk1.
			if (Walk1.check () && walkT == true) {
				walkT = false;
				cWalk.Walking ();
			}

			if (Walk2.check () && walkT == false) {
				walkT = true;
				cWalk.Walking ();
			}

			if (Shoot.check ()) {
				cShoot.Shooting();
			}

			if (Charge.check ()) {
				uMelee.Charge ();
			}
		}
	}
}
