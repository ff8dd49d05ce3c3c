/*
 * Once the commander's health reaches zero, and only if oneshot starts true, waits three seconds,
 * toggles the given AudioListener, shows dM and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class commanderOnly : MonoBehaviour {

	private unitHealth uHP;

	public GameObject dM;
		
	public bool oneshot;

	public AudioListener aUX;

	void Start () {
		uHP = GetComponent<unitHealth> ();
	}
	
	void Update () {
		if (oneshot && uHP.currentHealth <= 0) {
			oneshot = false;
			StartCoroutine (ShowDeathMenu ());
		}
	}

	IEnumerator ShowDeathMenu(){
		// The wait has to come before timeScale is set to zero, because WaitForSeconds runs on
		// scaled time.
		yield return new WaitForSeconds (3f);
		aUX.enabled = !aUX.enabled;
		dM.SetActive (true);
		Time.timeScale = 0f;
	}
}
