/*
 * Drives this object through a fixed timeline from Start. It charges at 2 s, and unitMelee's own 1
 * s wind-up starts the run at 3 s. It then shoots through enemyShoot at 11, 18, 25, 32 and 39 s.
 * The waits use scaled time, so paused time does not count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class w2s2_beh : MonoBehaviour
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

        yield return new WaitForSeconds(9f);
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
