using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Blast that damages what entered its trigger, plays effects, removes decorations and toggles
/// crater meshes.
/// </summary>
public class DECORaction : MonoBehaviour
{
    bool enact = true;
    public GameObject[] decs;
    List<GameObject> ObjectsInRange = new List<GameObject>();
    bool ben;
    public GameObject[] crters;
    public ParticleSystem[] particl;
    Coroutine one, two;

    /// <summary>
    /// ben defaults to false, so craters only appear if this runs first.
    /// </summary>
    void Start(){
    enact=true;
    ben = true;
    }
    void OnTriggerEnter(Collider other) 
    {

        // enact is cleared only when a waiter finishes, so every entry within that first second is
        // listed; the first Unit and the first Enemy each start the one waiter for their kind.
        if(other.tag == "Unit" && enact)
        {
           ObjectsInRange.Add (other.gameObject);
           if(one == null) one = StartCoroutine(OneWaiter());
        }
          if(other.tag == "Enemy" && enact)
        {
           ObjectsInRange.Add (other.gameObject);
           if(two == null) two = StartCoroutine(TwoWaiter());
        }
    }
    IEnumerator OneWaiter(){
     yield return new WaitForSeconds(1);
     One();
     Kick();
     enact = false;
    }
     IEnumerator TwoWaiter(){
     yield return new WaitForSeconds(1);
     Two();
     Kick();
     enact = false;
    }
    void One() {
        
        // Nothing leaves the list, so every object that ever entered takes 300 damage. One hits
        // those with unitHealth, Two those with enemyHealth.
        foreach(GameObject i in ObjectsInRange){
           int druh = 300;
            unitHealth unit = i.GetComponent<unitHealth>();
           if(unit != null) unit.TakeDamage(druh);
        }
        
    }
     void Two() {
        
        foreach(GameObject i in ObjectsInRange){
           int druh = 300;
            enemyHealth unit = i.GetComponent<enemyHealth>();
           if(unit != null) unit.TakeDamage(druh);
        }
        
    }
    void Kick(){
        foreach (ParticleSystem pS in particl){
            pS.Play();
        }
        foreach (GameObject el in decs){

            Destroy(el);
        }
        // ben stops a later blast from toggling the craters back off.
        if(ben){
        ben = false;
            foreach(GameObject crt in crters){
        var old1 = crt.GetComponent<MeshRenderer>();
        old1.enabled = !old1.enabled;
            }
        
        }
    }
}
