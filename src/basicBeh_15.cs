/*
 * On the first Unit entry while enact is true, retags this object as Enemy on layer 9, walks it
 * after one second, then fires four shots seven seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class basicBeh_15 : MonoBehaviour
{
    private unitWalk uW;
    private enemyShoot eS;
    public bool enact;

    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
    }

    void OnTriggerEnter(Collider other) 
    {
       if(other.tag == "Unit" && enact)
       {
           // enact is cleared before the coroutine starts, so later entries cannot start a second
           // schedule.
           enact = false;
            StartCoroutine(Waiter());
        gameObject.tag = "Enemy";
        gameObject.layer = 9;
       }
    }
    IEnumerator Waiter(){
       yield return new WaitForSeconds(1);
        uW.Walking();
       yield return new WaitForSeconds(9);
       eS.Shooting();
       yield return new WaitForSeconds(7);
       eS.Shooting();
       yield return new WaitForSeconds(7);
       eS.Shooting();
       yield return new WaitForSeconds(7);
       eS.Shooting();
    }
}
