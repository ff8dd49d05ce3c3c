/*
 * On the first Unit entry, retags bomb as Enemy on layer 9; later entries do nothing.
 */
using UnityEngine;

public class bombTrigger : MonoBehaviour
{
    bool en = true;
    public GameObject bomb;
    
    void OnTriggerEnter(Collider other) 
    {
       if(other.tag=="Unit" && en){
           en = false;
        bomb.layer = 9;
        bomb.tag = "Enemy";
       }
    }
}
