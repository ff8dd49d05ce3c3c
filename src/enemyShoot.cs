/*
 * Runs one enemy shot as a three-second coroutine: a wind-up, then a turn toward the nearest Unit,
 * then a raycast that damages unitHealth. shootComplete is false from the start of Shooting until
 * the end of the shot, and the rotation is reset afterward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyShoot : MonoBehaviour {

	private Animator anim;
	Ray shootRay;
	RaycastHit shootHit;
	int shootableMask;
	Quaternion startTrans;
	public float range = 100f;
	public AudioClip shotClip;
	private AudioSource Audio;
	private ParticleSystem shotParticles;
	public bool shootComplete, en = true, all = true;

	void Start () {
		anim = GetComponent<Animator>();
		shootableMask = LayerMask.GetMask ("Shootable");
		startTrans = transform.rotation;
		Audio = GetComponent<AudioSource> ();
		shotParticles = GetComponentInChildren<ParticleSystem> ();
	}

	public void Shooting(){
		if (en == true) {
			StartCoroutine (Waiter ());
			shootComplete = false;
		}
	}

	IEnumerator Waiter(){
		anim.SetBool("IsShooting", true);
		yield return new WaitForSeconds (1f);
		Audio.clip = shotClip;
		Audio.volume = 0.4f;
		Audio.Play ();
		shotParticles.Play ();
		Transform enemyMinimal = null;
		float minimalDistance = Mathf.Infinity;
		Vector3 startPos = transform.position;
		// Aims at the nearest object tagged Unit. If none exist, enemyMinimal stays null and the
		// enemy keeps its facing.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Unit");
		foreach (GameObject target in enemies) {
			float enemyD = Vector3.Distance (startPos, target.transform.position);
			if (enemyD < minimalDistance) {
				enemyMinimal = target.transform;
				minimalDistance = enemyD;
			}
		}
		// No turn is made toward a target 200 units away or farther.
		if (enemyMinimal != null && Vector3.Distance(transform.position,enemyMinimal.position) < 200) {
			transform.LookAt (enemyMinimal);
		}

		yield return new WaitForSeconds (1f);
		shootRay.origin = transform.position;
		shootRay.direction = transform.forward;
		anim.SetBool("IsShooting", false);
		// The ray is cast a second after aiming, along the current facing, so a target that moved
		// in that second is missed. Only Shootable colliders within range count.
		if (Physics.Raycast (shootRay, out shootHit, range, shootableMask)) {
			unitHealth enemyHP = shootHit.collider.GetComponent<unitHealth> ();
			if (enemyHP != null && all == true) {
				// Integer Range excludes 17, so each hit does 14, 15 or 16 damage, and only while
				// all is true.
				enemyHP.TakeDamage (Random.Range(14,17));
			}
		}
		yield return new WaitForSeconds (1f);
		shootComplete = true;
		// startTrans is captured once in Start, so every shot ends facing the spawn rotation
		// rather than the facing before the shot.
		transform.rotation = startTrans;
	}
}
