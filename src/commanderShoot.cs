/*
 * Plays the commander's attack. When en allows, Shooting runs the attack animation for one second
 * and then waits two more before shootComplete is true again. doComboCommander reads
 * shootComplete, so no combo is accepted during those three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class commanderShoot : MonoBehaviour {

	private Animator anim;
	private ParticleSystem shotParticles;
	public bool shootComplete, en = true;

    void Start () {
		anim = GetComponent<Animator>();	
	}

	public void Shooting(){
		if (en == true) {
			StartCoroutine (Waiter ());
			shootComplete = false;
		}
	}

	IEnumerator Waiter(){
		anim.SetBool ("IsAttacking", true);
		yield return new WaitForSeconds (1f);
		anim.SetBool ("IsAttacking", false);
		yield return new WaitForSeconds (2f);
		shootComplete = true;
	}
}
