/*
 * A bomb that reacts when a Unit or Player enters its trigger. After timeDoPonto seconds it plays
 * its child particles, toggles its mesh, plays explosionClip, shakes the main camera and deals dmg
 * to each tracked object still inside. OnTriggerEnter and OnTriggerExit keep ObjectsInRange
 * current until the blast, so objects that left before it take no damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bombPopup : MonoBehaviour
{   
    private  MeshRenderer mRender;
    private List<GameObject> ObjectsInRange = new List<GameObject>();
    public int dmg = 300;
    private ParticleSystem pSystem;
    public AudioClip explosionClip;
    private AudioSource Audio;
    public float shakeDuration;
    public float magnitudeLevel = 0.025f;
    public float timeDoPonto = 1f; 
    private bool fuseLit;
    // Start is called before the first frame update
    void Start()
    {
        Audio = GetComponent<AudioSource>();
         mRender = GetComponent<MeshRenderer>();
         pSystem = GetComponentInChildren<ParticleSystem>();
    }
    void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "Unit" || other.tag=="Player"){
           ObjectsInRange.Add(other.gameObject);
           StartCoroutine(Waiter());
           
        }
    }
     void OnTriggerExit(Collider other) 
    {
        if(other.tag == "Unit" || other.tag=="Player"){
           ObjectsInRange.Remove(other.gameObject);
        }
    }

    /// <summary>
    /// fuseLit is never reset, so only the first entry starts the countdown. Later entries only add
    /// to the damage list.
    /// </summary>
    IEnumerator Waiter(){
        if(!fuseLit){
           fuseLit = true; 
       yield return new WaitForSeconds(timeDoPonto);
       pSystem.Play();
       // The mesh is toggled rather than hidden, so a mesh that started hidden becomes visible.
       mRender.enabled = !mRender.enabled;
        Kill();
       }
        }

    public void Kill(){
         Audio.clip = explosionClip;
         Audio.Play();
         StartCoroutine(Camera.main.GetComponent<cameraShake>().Shake(shakeDuration, magnitudeLevel));
     foreach(GameObject i in ObjectsInRange){
           unitHealth unit = i.GetComponent<unitHealth>();
           // Every tracked object must carry unitHealth, Player-tagged ones included.
           unit.TakeDamage(dmg);
        }
     }

}
