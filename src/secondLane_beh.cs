/*
 * Runs a fixed timeline from Start: walks at 4, 12 and 20 seconds, then shoots five times at 29,
 * 38, 47, 56 and 65 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class secondLane_beh : MonoBehaviour
{
    unitWalk uW;
    enemyShoot eS;
    
    // Start is called before the first frame update
    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
        StartCoroutine(Waiter());
    }
    IEnumerator Waiter(){
       // Each wait counts from the previous call, so the schedule is cumulative.
       yield return new WaitForSeconds(4);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
    }
}
