/*
 * Every frame while the commander's unitHealth is at or below zero, halts its agent by making its
 * own position the destination. It also turns off walking, shooting and melee through their en
 * flags.
 */
using UnityEngine;
using UnityEngine.AI;

public class commanderEnd : MonoBehaviour {

	private NavMeshAgent nav;
	private unitHealth uHeal;

	void Start () {
		uHeal = GetComponent<unitHealth>();
		nav = GetComponent<NavMeshAgent>();
	}
	
	void Update () {
		if (uHeal.currentHealth <= 0) {
			Vector3 thisPoint = transform.position;
			nav.SetDestination (thisPoint);
			commanderWalk cWalk = GetComponent<commanderWalk>();
			cWalk.en = false;
			commanderShoot cShoot = GetComponent<commanderShoot>();
			cShoot.en = false;
			unitMelee uMelee = GetComponent<unitMelee>();
			uMelee.en = false;
		}
	}
}
