/*
 * After waiting nulb seconds, calls Charge on the child unitMelee every four seconds while ene is
 * true; clearing ene ends the loop at its next check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class Exploder : MonoBehaviour
{
    private unitMelee uM;
    public float nulb;
    public bool ene;
    void Start()
    {
        uM = GetComponentInChildren<unitMelee>();
        StartCoroutine(Waiter());
    }
    IEnumerator Waiter(){
        yield return new WaitForSeconds(nulb);
        while(ene)
        {
            uM.Charge();
            yield return new WaitForSeconds(4);
        }
    }
}
