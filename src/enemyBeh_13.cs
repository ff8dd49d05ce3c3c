/*
 * On the first Unit entry, retags this object as Enemy on layer 9 and picks one of two three-shot
 * schedules at random. Both fire first after wiat seconds; Waiter1 then waits 7 and 6 seconds,
 * Waiter2 waits 6 and 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyBeh_13 : MonoBehaviour
{
    unitWalk uWalk;
    enemyShoot eShoot;
    /// <summary>
    /// Initial delay in whole seconds before the first shot of either schedule.
    /// </summary>
    public int wiat = 2;
     bool oneshot = true;
    // Start is called before the first frame update
    void Start()
    {
        uWalk = GetComponent<unitWalk>();
        eShoot = GetComponent<enemyShoot>();
    }

    void OnTriggerEnter(Collider other) 
    {
      
       if(other.tag == "Unit" && oneshot)
       {
       
         gameObject.tag = "Enemy";
         gameObject.layer = 9;

        oneshot = false;
        // The upper bound is exclusive, so rand is 0 or 1 with equal chance.
        int rand = Random.Range(0,2);
        switch(rand)
        {
            case 0:
                StartCoroutine(Waiter1());
            break;                
            case 1:
                StartCoroutine(Waiter2());
            break;
        }
       }
    }
    IEnumerator Waiter1(){
    yield return new WaitForSeconds(wiat);
        eShoot.Shooting();
        yield return new WaitForSeconds(7);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
    }
        IEnumerator Waiter2(){
    yield return new WaitForSeconds(wiat);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
    }
}
