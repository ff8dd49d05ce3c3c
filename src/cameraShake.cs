/*
 * Shake is a coroutine the caller starts. Each frame it offsets the object by up to magnitude on x
 * and y around its starting local position for duration seconds, then puts it back. Working in
 * localPosition leaves any parent movement untouched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraShake : MonoBehaviour {

	public IEnumerator Shake (float duration,float magnitude){

		Vector3 originalPos = transform.localPosition;

		while (duration > 0f){
			duration -= Time.deltaTime;
			float x = Random.Range (-1f, 1f) * magnitude;
			float y = Random.Range (-1f, 1f) * magnitude;

			transform.localPosition = new Vector3 (originalPos.x - x, originalPos.y - y, originalPos.z);
			yield return null;
		}

		transform.localPosition = originalPos;
	}
}
