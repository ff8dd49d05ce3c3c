/*
 * On Space, if allowed, plays the shoot animation on every object in units. One second later it
 * casts a ray forward on the Shootable layer and applies dmg to any HP it hits.
 */
using UnityEngine;
using System.Collections;

public class newShoot : MonoBehaviour {

	public GameObject[] units;
	Ray shootRay;
	RaycastHit shootHit;
	int shootableMask;
	public int dmg, range;
	public bool allowed;

	void Start () {
		shootableMask = LayerMask.GetMask ("Shootable");
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space) && allowed == true){
			// allowed must start true, and it stays cleared for that second, so presses in between
			// are ignored.
			allowed = false;
			PlayAnimations ();
			StartCoroutine (Waiter());
			Debug.Log ("Shoot");
		}
	}

	IEnumerator Waiter(){
		yield return new WaitForSeconds (1f);
		allowed = true;
		shootRay.origin = transform.position;
		shootRay.direction = transform.forward;

		if (Physics.Raycast (shootRay, out shootHit, range, shootableMask)) {
			HP enemyHP = shootHit.collider.GetComponent<HP> ();
			if (enemyHP != null) {
				enemyHP.TakeDamage (dmg);
			}
		}
	}

	void PlayAnimations(){
		foreach (GameObject go in units) {
			StartCoroutine(go.GetComponent<individualAnimator> ().shootPlay ());
		}
	}

}
