/*
 * From Start, fires five shots through enemyShoot: the first after delay seconds, the rest six
 * seconds apart. With delay 3 they land at 3, 9, 15, 21 and 27.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scriptus : MonoBehaviour
{
    enemyShoot eS;
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        eS = GetComponent<enemyShoot>();
        StartCoroutine(Waiter());
    }

    IEnumerator Waiter(){
        yield return new WaitForSeconds(delay);
        eS.Shooting();
        yield return new WaitForSeconds(6);
        eS.Shooting();
        yield return new WaitForSeconds(6);
        eS.Shooting();
        yield return new WaitForSeconds(6);
        eS.Shooting();
        yield return new WaitForSeconds(6);
        eS.Shooting();
    }
}
