/*
 * Plays every particle system in ps each time a Unit-tagged object enters the trigger.
 */
using UnityEngine;

public class PUSHKA : MonoBehaviour
{ 
    public ParticleSystem[] ps;
    void OnTriggerEnter(Collider other) 
    {
         if(other.tag == "Unit"){
                foreach(ParticleSystem f in ps){
                    f.Play();
                }
         }
    }
}
