/*
 * A landmine that waits timeDoPonto seconds once, after a Unit enters its trigger or StartFuse is
 * called, and then detonates. Kill stops navigation, plays three particle systems and the clip,
 * and toggles both meshes. It disables the capsule collider, walking and shooting, retags itself
 * Dead on layer 2 and deals 300 to each Unit still inside. Exit events drop units from the list,
 * so only those present at the blast are hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class landmineAction : MonoBehaviour
{
    NavMeshAgent nav;
    private  MeshRenderer mR;
    public MeshRenderer MeR;
    private List<GameObject> ObjectsInRange = new List<GameObject>();
    public ParticleSystem pS1;
    public ParticleSystem pS2;
    public ParticleSystem pS3;
    private bool fuseLit;
    /// <summary>
    /// Fuse delay in seconds, read when the countdown begins.
    /// </summary>
    public float timeDoPonto = 1f; 
    public AudioClip explosionClip;
    private AudioSource Audio;
    void Start()
    {
        Audio = GetComponent<AudioSource>();
         mR = GetComponent<MeshRenderer>();
           fuseLit = false;
           nav = GetComponent<NavMeshAgent>();
    }
     void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "Unit"){
           ObjectsInRange.Add(other.gameObject);
          
           StartFuse();
           
        }
    }
     void OnTriggerExit(Collider other) 
    {
        if(other.tag == "Unit"){
           ObjectsInRange.Remove(other.gameObject);
        }
    }
    public void StartFuse(){
         StartCoroutine(Waiter());
    }
    IEnumerator Waiter(){
        // fuseLit lets only the first call count. A shorter timeDoPonto set after a countdown has
        // begun has no effect.
        if(!fuseLit){
           fuseLit = true; 
       yield return new WaitForSeconds(timeDoPonto);
         Kill();
       }
        }
    public void Kill(){
        nav.enabled = false;
        pS1.Play();
        pS2.Play();
        pS3.Play();
        // mR and MeR are toggled, so each flips from its starting visibility.
        mR.enabled = !mR.enabled;
        CapsuleCollider capsula = GetComponent<CapsuleCollider>();
         capsula.enabled = false;
         gameObject.layer = 2;
        gameObject.tag = "Dead";
         Audio.clip = explosionClip;
        Audio.Play();
        unitWalk uW = GetComponent<unitWalk>();
        uW.en = false;
        enemyShoot eS = GetComponent<enemyShoot>();
        eS.en = false;
        MeR.enabled = !MeR.enabled;

     foreach(GameObject i in ObjectsInRange){
           int dmg = 300;
           // Every tracked object must carry unitHealth.
           unitHealth unit = i.GetComponent<unitHealth>();
           unit.TakeDamage(dmg);
        }
     }
}
