/*
 * Winds an enemy down once its enemyHealth reaches zero. Every frame it mutes the AudioSource,
 * holds the agent in place, turns off walk, shoot and melee, and stops particle emission. It
 * destroys the object five seconds after death was first seen.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemyEnd : MonoBehaviour {

	private NavMeshAgent nav;
	private enemyHealth uHeal;
	private ParticleSystem ps;
	private Rigidbody rg;
	private float timer;
	private bool oneshot = true;

	void Start () {
		uHeal = GetComponent<enemyHealth>();
		nav = GetComponent<NavMeshAgent>();
		ps = GetComponentInChildren<ParticleSystem> ();
		rg = GetComponent<Rigidbody> ();
	}

	void Update () {
		if (uHeal.currentHealth <= 0) {
			timer += Time.deltaTime;
			AudioSource esAu = GetComponent<AudioSource> ();
			esAu.volume = 0;
			Vector3 thisPoint = transform.position;
			nav.SetDestination (thisPoint);
			unitWalk uWalk = GetComponent<unitWalk>();
			uWalk.en = false;
			enemyShoot eShoot = GetComponent<enemyShoot>();
			eShoot.en = false;
			unitMelee uMelee = GetComponent<unitMelee>();
			uMelee.en = false;
			ps.enableEmission = false;
			if (oneshot == true) {
				oneshot = false;
				// Done once: with zero radius and height, the agent no longer takes up space in
				// other agents' avoidance.
				nav.radius = 0f;
				nav.height = 0;
			}
			if (timer >= 5f) {
				Destroy (gameObject);
			}
		}
	}
}
