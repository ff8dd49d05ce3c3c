/*
 * On the first Unit entry, retags every object in units as Enemy and moves it to layer 9; later
 * entries are ignored.
 */
using UnityEngine;

public class changeTag : MonoBehaviour
{
    public GameObject[] units;
    private bool oneshot = true;

    void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "Unit" && oneshot){
            oneshot = false;
            foreach(GameObject t in units){
                t.tag = "Enemy";
                t.layer = 9;
            }
           
        }
    }
}
