/*
 * Reads four-key combos for a unit and sends them to its walk, shoot and melee scripts. Combos are
 * read only while all three actions report complete and UP is true, so only one action runs at a
 * time.
 */
using UnityEngine;
using control;

public class doCombo : MonoBehaviour {

	unitMelee uMelee;
	unitShoot uShoot;
	unitWalk uWalk;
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
		uMelee = GetComponent<unitMelee> ();
		uWalk = GetComponent<unitWalk> ();
		uShoot = GetComponent<unitShoot> ();
	}
	/// <summary>
	/// No combo is checked while an action runs. Any stale progress is dropped on the next check,
	/// because more than half a second has passed by then.
	/// </summary>
	void Update () {
		if (uShoot.shootComplete == true && uWalk.walkComplete == true &&uMelee.chargeComplete == true && UP == true) {
			// check() runs before walkT is tested, so Walk1 keeps tracking keys even when it
			// cannot fire. walkT makes the two walk combos alternate, starting with Walk1.
			if (Walk1.check () && walkT == true) {
				walkT = false;
				uWalk.Walking ();
			}

			if (Walk2.check () && walkT == false) {
				walkT = true;
				uWalk.Walking ();
			}

			if (Shoot.check ()) {
				uShoot.Shooting();
			}

			if (Charge.check ()) {
				uMelee.Charge ();
			}
		}
	}
}
