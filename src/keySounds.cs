/*
 * Plays a clip for each of A, W, S and D while that key's flag is set. All four share one
 * AudioSource, so a new press cuts off the current clip. If two keys land in one frame the later
 * check wins: A then D plays dClip.
 */
using UnityEngine;

public class keySounds : MonoBehaviour {

	public AudioClip aClip, wClip, sClip, dClip;
	private AudioSource Audio;
	public bool aBool = true, wBool = true, sBool = true, dBool = true;

	void Awake () {
		Audio = GetComponent<AudioSource> ();
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.A) && aBool == true){
			Audio.clip = aClip;
			Audio.Play ();
		}
		if (Input.GetKeyDown (KeyCode.W) && wBool == true){
			Audio.clip = wClip;
			Audio.Play ();
		}
		if (Input.GetKeyDown (KeyCode.S) && sBool == true){
			Audio.clip = sClip;
			Audio.Play ();
		}
		if (Input.GetKeyDown (KeyCode.D) && dBool == true){
			Audio.clip = dClip;
			Audio.Play ();
		}
	}
}
