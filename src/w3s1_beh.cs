/*
 * Drives this object through a fixed timeline from Start. It charges at 6 s, so after unitMelee's
 * 1 s wind-up it runs from 7 s. It then shoots through enemyShoot at 12, 19, 26, 33 and 40 s. The
 * waits use scaled time, so a pause delays every step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class w3s1_beh : MonoBehaviour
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
        yield return new WaitForSeconds(6f);
        uM.Charge();

        yield return new WaitForSeconds(6f);
        eS.Shooting();
        yield return new WaitForSeconds(7f);
        eS.Shooting();
        yield return new WaitForSeconds(7f);
        eS.Shooting();
        yield return new WaitForSeconds(7f);
        eS.Shooting();
        yield return new WaitForSeconds(7f);
        eS.Shooting();
    }
}
