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
    bool cratersPending;
    public GameObject[] crters;
    public ParticleSystem[] particl;
    Coroutine unitWaiter, enemyWaiter;

    /// <summary>
    /// cratersPending defaults to false, so craters only appear if this runs first.
    /// </summary>
    void Start(){
    enact=true;
    cratersPending = true;
    }
    void OnTriggerEnter(Collider other) 
    {

        // enact is cleared only when a waiter finishes, so every entry within that first second is
        // listed; the first Unit and the first Enemy each start the one waiter for their kind.
        if(other.tag == "Unit" && enact)
        {
           ObjectsInRange.Add (other.gameObject);
           if(unitWaiter == null) unitWaiter = StartCoroutine(UnitWaiter());
        }
          if(other.tag == "Enemy" && enact)
        {
           ObjectsInRange.Add (other.gameObject);
           if(enemyWaiter == null) enemyWaiter = StartCoroutine(EnemyWaiter());
        }
    }
    IEnumerator UnitWaiter(){
     yield return new WaitForSeconds(1);
     HitUnits();
     Kick();
     enact = false;
    }
     IEnumerator EnemyWaiter(){
     yield return new WaitForSeconds(1);
     HitEnemies();
     Kick();
     enact = false;
    }
    void HitUnits() {
        
        // Nothing leaves the list, so every object that ever entered takes 300 damage. HitUnits
        // hits those with unitHealth, HitEnemies those with enemyHealth.
        foreach(GameObject i in ObjectsInRange){
           int dmg = 300;
            unitHealth unit = i.GetComponent<unitHealth>();
           if(unit != null) unit.TakeDamage(dmg);
        }
        
    }
     void HitEnemies() {
        
        foreach(GameObject i in ObjectsInRange){
           int dmg = 300;
            enemyHealth enemy = i.GetComponent<enemyHealth>();
           if(enemy != null) enemy.TakeDamage(dmg);
        }
        
    }
    void Kick(){
        foreach (ParticleSystem pS in particl){
            pS.Play();
        }
        foreach (GameObject el in decs){

            Destroy(el);
        }
        // cratersPending stops a later blast from toggling the craters back off.
        if(cratersPending){
        cratersPending = false;
            foreach(GameObject crt in crters){
        var mesh = crt.GetComponent<MeshRenderer>();
        mesh.enabled = !mesh.enabled;
            }
        
        }
    }
}
