/*
 * Drives this object through a fixed timeline from Start. It charges at 2 s, shoots at 6 s, walks
 * at 13 s, and shoots again at 22 and 31 s. The charge and walk each add their own internal delay
 * before moving. The waits use scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class w2s4_beh : MonoBehaviour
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
        eS.Shooting();
        yield return new WaitForSeconds(7f);
        uW.Walking();
        yield return new WaitForSeconds(9f);
        eS.Shooting();
        yield return new WaitForSeconds(9f);
        eS.Shooting();
    }
}
