/*
 * Holds two timed animation coroutines, 2 seconds of shooting and 6 seconds of walking. newShoot
 * and newWalk start them through their own StartCoroutine, so each runs on the caller's component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class individualAnimator : MonoBehaviour {

	private Animator anim;

	void Start () {
		anim = GetComponent<Animator>();
	}

	public IEnumerator shootPlay(){
		anim.SetBool("IsShooting", true);
		yield return new WaitForSeconds (2f);
		anim.SetBool("IsShooting", false);
	}

	public IEnumerator movePlay(){
		anim.SetBool("IsWalking", true);
		yield return new WaitForSeconds (6f);
		anim.SetBool("IsWalking", false);
	}
}
