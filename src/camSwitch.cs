/*
 * When the Player enters, hides ge at once. After 3.5 seconds it swaps from camOne to camTwo and
 * from g to f, and each entry starts another delayed swap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camSwitch : MonoBehaviour {

	public GameObject camOne, camTwo, ge, g,f;

	private void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			StartCoroutine (SwitchCameras());
			ge.SetActive (false);
		}
	}

	IEnumerator SwitchCameras(){
		yield return new WaitForSeconds (3.5f);
		camOne.SetActive (false);
		camTwo.SetActive (true);
		g.SetActive (false);
		f.SetActive (true);
	}
}
