using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class popupContorl : MonoBehaviour {

	public void PressNe(){
		StartCoroutine (Waiter ());
	}

	/// <summary>
	/// Five seconds after PressNe this object's renderer is toggled, and five seconds later
	/// ToggleChild toggles its child's.
	/// </summary>
	IEnumerator Waiter(){
		yield return new WaitForSeconds (5f);
		MeshRenderer meRen = GetComponent<MeshRenderer>();
		meRen.enabled = !meRen.enabled;	
		StartCoroutine (ToggleChild());
	}

	IEnumerator ToggleChild(){
		yield return new WaitForSeconds (5f);
		// Searched from the first child, as GetComponentInChildren would find this object's own first.
		MeshRenderer mRen = transform.GetChild(0).GetComponentInChildren<MeshRenderer>();
		mRen.enabled = !mRen.enabled;
	}
}
