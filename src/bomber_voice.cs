/*
 * Plays explosionClip once at volume 0.35 on the first Unit entry; the AudioSource is fetched at
 * that moment, not in Start.
 */
using UnityEngine;

public class bomber_voice : MonoBehaviour
{
   public AudioClip explosionClip;
    private AudioSource Audio;
    public bool oneshot = true;

    void OnTriggerEnter(Collider other) 
    {
       if(other.tag == "Unit" && oneshot){
        oneshot = false;
        Audio = GetComponent<AudioSource>();
        Audio.clip = explosionClip;
        Audio.volume = 0.35f;
        Audio.Play();
       }
    }
    
}
