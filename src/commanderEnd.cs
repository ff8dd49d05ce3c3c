using UnityEngine;
using UnityEngine.AI;

public class commanderEnd : MonoBehaviour {

	private NavMeshAgent nav;
	private unitHealth uHeal;

	void Start () {
		uHeal = GetComponent<unitHealth>();
		nav = GetComponent<NavMeshAgent>();
	}
	
	/// <summary>
	/// Runs every frame after death, keeping the agent at its current spot and turning off walk,
	/// shoot and melee.
	/// </summary>
	void Update () {
		if (uHeal.currentHealth <= 0) {
			Vector3 thisPoint = transform.position;
			nav.SetDestination (thisPoint);
			commanderWalk cW1 = GetComponent<commanderWalk>();
			cW1.en = false;
			commanderShoot cW2 = GetComponent<commanderShoot>();
			cW2.en = false;
			unitMelee cW3 = GetComponent<unitMelee>();
			cW3.en = false;
		}
	}
}
