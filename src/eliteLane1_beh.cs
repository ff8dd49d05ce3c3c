/*
 * Runs a fixed timeline from Start: three Walking calls at 2, 10.5 and 19 seconds, then five shots
 * at 28, 35, 42, 49 and 56 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class eliteLane1_beh : MonoBehaviour
{
    private unitWalk uW;
    private enemyShoot eS;
    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
        StartCoroutine(Waiter());
    }
    IEnumerator Waiter(){
       yield return new WaitForSeconds(2);
        // Times are cumulative, because each wait counts from the previous call, not from Start.
        uW.Walking();
       yield return new WaitForSeconds(8.5f);
        uW.Walking();
       yield return new WaitForSeconds(8.5f);
        uW.Walking();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(7);
        eS.Shooting();
       yield return new WaitForSeconds(7);
        eS.Shooting();
       yield return new WaitForSeconds(7);
        eS.Shooting();
       yield return new WaitForSeconds(7);
        eS.Shooting();
    }
}
