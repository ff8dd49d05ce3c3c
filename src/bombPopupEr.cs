/*
 * Works like bombPopup but reacts to Enemy and Unit objects. The first entry lights a single fuse
 * of timeDoPonto seconds. When it ends, the bomb plays its child particles, toggles its mesh,
 * plays explosionClip, shakes the main camera and damages every tracked object still inside. Exit
 * events remove objects, so only those present at the blast take dmg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bombPopupEr : MonoBehaviour
{
    private  MeshRenderer mRender;
    private List<GameObject> ObjectsInRange = new List<GameObject>();
    public int dmg = 300;
    private ParticleSystem pSystem;
    public AudioClip explosionClip;
    private AudioSource Audio;
    private bool fuseLit;
    public float shakeDuration = 1f;
    public float magnitudeLevel = 2f;
     /// <summary>
     /// Delay in seconds between the first qualifying entry and the blast.
     /// </summary>
     public  float timeDoPonto = 1f;
    void Start()
    {
        Audio = GetComponent<AudioSource>();
         mRender = GetComponent<MeshRenderer>();
         pSystem = GetComponentInChildren<ParticleSystem>();
    }
    void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "Enemy" || other.tag == "Unit"){
           ObjectsInRange.Add(other.gameObject);
           StartCoroutine(Waiter());
        }
    }
     void OnTriggerExit(Collider other) 
    {
        if(other.tag == "Enemy" || other.tag == "Unit"){
           ObjectsInRange.Remove(other.gameObject);
           
        }
    }
    IEnumerator Waiter(){
        // fuseLit is never reset, so later entries only add targets, and their Waiter calls end at
        // once.
        if(!fuseLit){
           fuseLit = true;
       yield return new WaitForSeconds(timeDoPonto);
       pSystem.Play();
       mRender.enabled = !mRender.enabled;
        Kill();
       }
        }
    public void Kill(){
        Audio.clip = explosionClip;
         Audio.Play();
         StartCoroutine(Camera.main.GetComponent<cameraShake>().Shake(shakeDuration, magnitudeLevel));
     // Each object in range takes dmg through the health it carries: enemyHealth, else unitHealth.
     foreach(GameObject i in ObjectsInRange){
           enemyHealth enemy = i.GetComponent<enemyHealth>();
           if(enemy != null) enemy.TakeDamage(dmg);
           else i.GetComponent<unitHealth>().TakeDamage(dmg);
        }
        
     }

}
