/*
 * Drives this object through a fixed timeline from Start. It charges at 2 s, walks at 6 s, and
 * fires through enemyShoot at 15, 24 and 33 s. unitWalk's own 2 s delay means the walk moves from
 * 8 s. Paused time is not counted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class w2s4_1_beh : MonoBehaviour
{
    unitWalk uW;
    enemyShoot eS;
    unitMelee uM;

    // Start is called before the first frame update
    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
        uM = GetComponent<unitMelee>();
        StartCoroutine(Waiter());
    }

    IEnumerator Waiter()
    {
        yield return new WaitForSeconds(2f);
        uM.Charge();
        yield return new WaitForSeconds(4f);
        uW.Walking();
        yield return new WaitForSeconds(9f);
        eS.Shooting();
        yield return new WaitForSeconds(9f);
        eS.Shooting();
        yield return new WaitForSeconds(9f);
        eS.Shooting();
    }
}
