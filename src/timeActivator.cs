/*
 * Activates every object in units once, timer seconds after this component starts. Objects that
 * are already active are left as they are.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class timeActivator : MonoBehaviour
{
    public GameObject[] units;
    public float timer;

    private void Start()
    {
        StartCoroutine(Waiter());
    }

    private IEnumerator Waiter()
    {
        yield return new WaitForSeconds(timer);
        foreach (GameObject o in units)
        {
            o.SetActive(true);
        }
    }
}
