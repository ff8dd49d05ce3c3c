/*
 * Loops a shooting animation from Awake for as long as the object is active. In each 22-second
 * cycle it waits 20 seconds, then sets IsShooting for 2 seconds before clearing it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class decorActings : MonoBehaviour {

	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
		StartCoroutine (ShootingLoop ());
	}
	IEnumerator ShootingLoop(){
		while (true) {
			yield return new WaitForSeconds (20f);
			anim.SetBool("IsShooting", true);
			yield return new WaitForSeconds (2f);
			anim.SetBool("IsShooting", false);
		}
	}
}
