/*
 * When a Unit first enters the trigger while en is true, fires five shots through enemyShoot. The
 * first comes four seconds after entry, and each later shot four seconds after the one before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class eliteBeh_15 : MonoBehaviour
{
    private enemyShoot eS;
    public bool en;
    void Start()
    {
        eS = GetComponent<enemyShoot>();
    }

    void OnTriggerEnter(Collider other) 
    {
        if(other.tag == "Unit" && en){
            // en is cleared first so repeated entries cannot stack schedules.
            en = false;
            StartCoroutine(Waiter());
        }
    }
    IEnumerator Waiter(){
        yield return new WaitForSeconds(4);
        eS.Shooting();
        yield return new WaitForSeconds(4);
        eS.Shooting();
        yield return new WaitForSeconds(4);
        eS.Shooting();
        yield return new WaitForSeconds(4);
        eS.Shooting();
        yield return new WaitForSeconds(4);
        eS.Shooting();
    }
}
