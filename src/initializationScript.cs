/*
 * Runs a level's opening as one coroutine. After 0.5 s it starts the camera zoom, and 2 s later it
 * makes every unit and the commander walk. It stops the zoom 8 s after that, then waits delay
 * seconds. Finally it sets the music volume, enables camera following, sets UP on the commander's
 * and units' combo scripts and activates every enemy.
 */
using System.Collections;
using UnityEngine;

public class initializationScript : MonoBehaviour
{
    public GameObject[] units;
    public GameObject commander;
    public AudioSource adio;
    public Camera camra;
    public GameObject[] enemies;
    public float delay;
    
    void Start()
    {
        StartCoroutine(Initialization());
    }

    public IEnumerator Initialization()
    {
        yield return new WaitForSeconds(0.5f);
        camra.GetComponent<cameraZoom>().isZooming = true;
        yield return new WaitForSeconds(2f);
        foreach (GameObject o in units)
        {
            o.GetComponent<unitWalk>().Walking();
        }
        commander.GetComponent<commanderWalk>().Walking();
        yield return new WaitForSeconds(8f);
        camra.GetComponent<cameraZoom>().isZooming = false;
        yield return new WaitForSeconds(delay);
        adio.volume = 0.461f;
        camra.GetComponent<camFollow>().enabled = true;
        commander.GetComponent<doComboCommander>().UP = true;
        foreach (GameObject o in units)
        {
            o.GetComponent<doCombo>().UP = true;
        }
        foreach (GameObject o in enemies)
        {
            o.SetActive(true);
        }
    }
}
