/*
 * A hidden mine that blows up after a numb-second fuse, started either by a Unit entering its
 * trigger or by a call to StartFuse. Kill plays the clip and particles and destroys the destr
 * objects. It toggles the popup renderers and its own mesh, turns off navigation, collider,
 * walking and shooting, and retags itself Dead on layer 2. It then deals 300 to each Unit still
 * tracked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class hiddenMine_popup : MonoBehaviour
{
    private  MeshRenderer mR;
    bool ben;
    public float numb;
    public MeshRenderer[] popup;
    public GameObject[] destr;
    public AudioClip explosionClip;
    private AudioSource Audio;
    public ParticleSystem[] pS;
    NavMeshAgent nav;
    private List<GameObject> ObjectsInRange = new List<GameObject>();
    bool enact = true;
    void OnTriggerEnter(Collider other) 
    {
        // enact is cleared only when a fuse ends, so each Unit entering before then starts its own
        // fuse, but only the first fuse to end runs Kill.
        if(other.tag == "Unit" && enact){
           ObjectsInRange.Add(other.gameObject);
           StartFuse();
           
        }
    }
     void OnTriggerExit(Collider other) 
    {
        // Removal has no enact check, so units that leave before the blast take no damage.
        if(other.tag == "Unit"){
           ObjectsInRange.Remove(other.gameObject);
        }
    }
    void Start()
    {
        Audio = GetComponent<AudioSource>();
        enact = true;
        nav = GetComponent<NavMeshAgent>();
    }
    public void StartFuse(){
         StartCoroutine(Waiter());
    }
    IEnumerator Waiter(){
       // numb is read when the wait starts, so changing it later does not shorten a fuse already
       // running.
       yield return new WaitForSeconds(numb);
       if(!enact) yield break;
       enact = false;
         Kill();
       }
    public void Kill(){
        Audio.clip = explosionClip;
         Audio.Play();
        foreach(ParticleSystem p in pS){

            p.Play();
        }
        foreach(GameObject el in destr){

            Destroy(el);
        }
        foreach(MeshRenderer me in popup){

            me.enabled = !me.enabled;
        }
        mR = GetComponent<MeshRenderer>();
         // Toggled, not hidden, so a mesh that started hidden becomes visible.
         mR.enabled = !mR.enabled;
         nav.enabled = false;
         CapsuleCollider capsula = GetComponent<CapsuleCollider>();
         capsula.enabled = false;
         gameObject.layer = 2;
        gameObject.tag = "Dead";
         unitWalk uW = GetComponent<unitWalk>();
        uW.en = false;
        enemyShoot eS = GetComponent<enemyShoot>();
        eS.en = false;

     foreach(GameObject i in ObjectsInRange){
           int dmg = 300;
           unitHealth unit = i.GetComponent<unitHealth>();
           unit.TakeDamage(dmg);
        }

     }
}
