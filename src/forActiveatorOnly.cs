/*
 * While oneshot is true, a Unit entry activates every object in pontos once; oneshot starts false.
 */
using UnityEngine;

public class forActiveatorOnly : MonoBehaviour
{
    public GameObject[] pontos;
    public bool oneshot = false;
       void OnTriggerEnter(Collider other) 
    {
       if(other.tag=="Unit" && oneshot){
           oneshot = false;
        foreach(GameObject i in pontos){
            i.SetActive(true);
        }

       }
    }
}
