using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ACTIVATOR : MonoBehaviour
{
    List<GameObject> ObjectsInRange = new List<GameObject>();
    public ParticleSystem[] pS;
    public GameObject bomb;
    bool en = true;
    public bool realy;
    void OnTriggerEnter(Collider other) 
    {
         // en stays true until the blast, so a unit that enters twice is listed twice and damaged
         // twice; only the first entry starts the blast. The bomb is retagged even when realy is
         // false.
         if(other.tag == "Unit" && en)
         {
             ObjectsInRange.Add(other.gameObject);
              bomb.layer = 2;
            bomb.tag = "Dead";
          if(realy && ObjectsInRange.Count == 1){
            Explode();
              }
   
         }
    }

    void Explode(){
            StartCoroutine(Waiter());
    }
    /// <summary>
    /// Particles start at 0.25 s. At 0.5 s the bomb is destroyed and everyone listed takes 300,
    /// even units that have left.
    /// </summary>
    IEnumerator Waiter(){
         yield return new WaitForSeconds(0.25f);
            foreach(ParticleSystem i in pS){
                    i.Play();
                }
                      yield return new WaitForSeconds(0.25f);
         Destroy(bomb);
         en=false;
             foreach(GameObject i in ObjectsInRange){
           int dmg = 300;
            unitHealth unit = i.GetComponent<unitHealth>();
           unit.TakeDamage(dmg);
        }
   }
}
