/*
 * Moves the commander forward on the NavMesh after a short show animation, playing walkClip
 * throughout. It reports completion through walkComplete, which doComboCommander and baileDeFavela
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class commanderWalk : MonoBehaviour {

	private Animator anim;
	private NavMeshAgent nav;
	public AudioClip walkClip;
	private AudioSource Audio;
	public int multiplyBy;
	public bool walkComplete, en = true;

	void Start () {
		anim = GetComponent<Animator>();
		nav = GetComponent<NavMeshAgent>();
		Audio = GetComponent<AudioSource>();

	}

	/// <summary>
	/// Does nothing while en is false. Otherwise walkComplete stays false for 8.5 seconds: 1.25 of
	/// show, 0.75 of pause, 6.25 of walking and 0.25 of settling.
	/// </summary>
	public void Walking(){
		if(en == true){
			StartCoroutine(Waiter());
			walkComplete = false;
			Audio.clip = walkClip;
			Audio.Play ();
		}
	}

	IEnumerator Waiter(){
		anim.SetBool("IsShowing", true);
		yield return new WaitForSeconds (1.25f);

		anim.SetBool("IsShowing", false);
		nav.speed = 0.625f;
		yield return new WaitForSeconds (0.75f);

		StartCoroutine(Acting());

	}

	IEnumerator Acting(){
		anim.SetBool ("IsWalking", true);

		// The target is fixed when Acting begins, two seconds after Walking. With multiplyBy set
		// to 4, it lies four units ahead of where the commander then stands.
		Vector3 runTo = transform.position + transform.forward * multiplyBy;
		NavMeshHit hit;
		NavMesh.SamplePosition (runTo, out hit, 5.0f, 1 << NavMesh.GetNavMeshLayerFromName("Walkable"));

		nav.SetDestination (runTo);
		yield return new WaitForSeconds(6.25f);
		anim.SetBool ("IsWalking", false);
		yield return new WaitForSeconds (0.25f);
		walkComplete = true;
		Audio.Stop ();
	}
}
