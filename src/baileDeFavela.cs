/*
 * Runs a timed key tutorial. After three seconds a coroutine repeats an audio prompt for the
 * current step, and Update advances the step when A, W, S and D are pressed in that order. Steps
 * are kept in number, from 1 to 6: Update writes it and the coroutine reads it. The D step enables
 * the commander's walking, and once the commander's walkComplete reads false the step becomes 6,
 * which ends the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class baileDeFavela : MonoBehaviour {

	public float timer;
	private bool allowed, promptsStarted;
	public GameObject commnder;
	public AudioClip aClip, wClip, sClip, dClip;
	public AudioClip walk1, walk2;
	public AudioSource Audio;
	public float waiter = 4f;

	private float number = 1f;

	void Update () {

		timer += Time.deltaTime;

		// promptsStarted makes the prompt coroutine start only once, after the first three seconds.
		if (timer > 3f && promptsStarted == false){
			promptsStarted = true;
			StartCoroutine(Musical());
		}

		if (allowed == true) {
			
			// A key counts only after timer passes waiter, and it resets timer. With waiter at 4,
			// steps are at least four seconds apart; after D the wait grows to 5.5.
			if (Input.GetKeyDown (KeyCode.A) && timer > waiter && number == 1f) {
				timer = 0f;
				number = 2f;
			}

			if (Input.GetKeyDown (KeyCode.W) && timer > waiter && number == 2f) {
				timer = 0f;
				number = 3f;
			}

			if (Input.GetKeyDown (KeyCode.S) && timer > waiter && number == 3f) {
				timer = 0f;
				number = 4f;
			}

			if (Input.GetKeyDown (KeyCode.D) && timer > waiter && number == 4f) {
				timer = 0f;
				number = 5f;
				commnder.GetComponent<commanderWalk> ().en = true;
				waiter = 5.5f;
			}

			if (commnder.GetComponent<commanderWalk> ().walkComplete == false && number == 5f) {
				timer = 0f;
				number = 6f;
			}

		}
			
	}

	IEnumerator Musical(){
		allowed = true;

		// Replays the current step's clip every two seconds until the D step is taken.
		while(number < 5f){
			if (number == 1f) {
				Audio.clip = aClip;
				Audio.Play ();
			}

			if (number == 2f) {
				Audio.clip = wClip;
				Audio.Play ();
			}

			if (number == 3f) {
				Audio.clip = sClip;
				Audio.Play ();
			}

			if (number == 4f) {
				Audio.clip = dClip;
				Audio.Play ();
			}
			yield return new WaitForSeconds (2f);
		}
		// Plays walk1 every five seconds while on step 5 and stops once step 6 is reached.
		while(number >= 5f && number < 10f){
			if (number == 5f) {
				Audio.clip = walk1;
				Audio.Play ();
			}

			if (number == 6f) {
				yield break;
			}
			yield return new WaitForSeconds (5f);
		}
		yield return null;
	}
}
