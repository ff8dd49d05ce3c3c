using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class levelLoaderScript : MonoBehaviour {

	public bool oneshot;
    public string lvlName;
	public GameObject UI;

	/// <summary>
	/// oneshot allows only the first Unit to start the end sequence.
	/// </summary>
	void OnTriggerEnter (Collider other){
		if (other.tag == "Unit" && oneshot == true) {
			oneshot = false;
			StartCoroutine (ShowEndScreen());
		}
	}

	/// <summary>
	/// Pauses time and shows UI after two seconds; it does not reload.
	/// </summary>
	IEnumerator ShowEndScreen(){
		yield return new WaitForSeconds (2f);
		Time.timeScale = 0f;
		UI.SetActive (true);
	}

}
