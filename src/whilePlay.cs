/*
 * While a Player-tagged collider is inside the trigger, restarts the assigned clip every 5 s.
 * Leaving clears inside, and the loop ends at its next check, up to 5 s later, without cutting the
 * clip short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class whilePlay : MonoBehaviour
{
    public AudioClip Clip;
    public AudioSource Audio;
    private bool inside;
    public float maxTime;
    private IEnumerator loop;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Re-entering stops the old loop, so only one replays the clip.
            inside = true;
            if (loop != null)
                StopCoroutine(loop);
            loop = Replay();
            StartCoroutine(loop);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            inside = false;
        }
    }

    IEnumerator Replay()
    {
        while (inside)
        {
            Audio.clip = Clip;
            Audio.Play();
            yield return new WaitForSeconds(5f);
        }
        yield return null;
    }
}
