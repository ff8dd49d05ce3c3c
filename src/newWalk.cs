/*
 * Drives an agent forward by multiplyBy units. Pressing T while allowed also plays walk animations
 * on units, while Walking, gated by en, moves without them. Either path ends 6.25 seconds after
 * the destination is set, when allowed and walkComplete are set true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class newWalk : MonoBehaviour {

	private NavMeshAgent nav;
	public GameObject[] units;
	public int multiplyBy;
	public bool walkComplete, allowed, en = true;

	void Start () {
		nav = GetComponent<NavMeshAgent>();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.T) && allowed == true){
			allowed = false;
			PlayAnimations ();
			StartCoroutine (Acting());
			Debug.Log ("Shoot");
		}
	}

	public void Walking(){
		if(en == true){
			StartCoroutine(Acting());
			walkComplete = false;
		}
	}

	void PlayAnimations(){
		foreach (GameObject go in units) {
			StartCoroutine(go.GetComponent<individualAnimator>().movePlay());
		}
	}

	IEnumerator Acting(){

		nav.speed = 0.625f;

		// The target is computed before the end-of-frame wait, from the position at the start of
		// Acting.
		Vector3 runTo = transform.position + transform.forward * multiplyBy;
		NavMeshHit hit;
		NavMesh.SamplePosition (runTo, out hit, multiplyBy, NavMesh.GetNavMeshLayerFromName("Walkable"));

		yield return new WaitForEndOfFrame();
		nav.SetDestination (runTo);
		yield return new WaitForSeconds(6.25f);
		allowed = true;
		walkComplete = true;
	}
}
