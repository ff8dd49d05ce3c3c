/*
 * The first Unit to enter, if oneshot starts true, turns off shooting and walking on every object
 * in pontos by clearing their en flags.
 */
using UnityEngine;

public class deactivator : MonoBehaviour {
	public GameObject[] pontos;
	public bool oneshot;

	private void OnTriggerEnter(Collider other){
		if (other.tag == "Unit" && oneshot) {
			oneshot = false;
			foreach (GameObject go in pontos) {
				go.GetComponent<enemyShoot> ().en = false;
				go.GetComponent<unitWalk> ().en = false;
			}
		}
	}
}
