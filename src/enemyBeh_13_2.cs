/*
 * Like enemyBeh_13, but each randomly chosen schedule walks four times before shooting. After the
 * first Unit entry the object is retagged Enemy on layer 9. One of two coroutines then walks at
 * wiat, wiat+9, wiat+18 and wiat+27 seconds and starts firing six seconds after the last walk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyBeh_13_2 : MonoBehaviour
{
    unitWalk uWalk;
    enemyShoot eShoot;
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
            
            oneshot = false;
         gameObject.tag = "Enemy";
         gameObject.layer = 9;
        // rand is 0 or 1, since the int overload excludes 2.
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
    /// <summary>
    /// With wiat 2, walks at 2, 11, 20 and 29 seconds and shoots at 35, 42 and 48.
    /// </summary>
    IEnumerator Waiter1(){
     yield return new WaitForSeconds(wiat);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
        yield return new WaitForSeconds(7);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
    }
        /// <summary>
        /// Same walks as Waiter1 but four shots; with wiat 2 they fire at 35, 42, 48 and 54
        /// seconds.
        /// </summary>
        IEnumerator Waiter2(){
    yield return new WaitForSeconds(wiat);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(9);
        uWalk.Walking();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
        yield return new WaitForSeconds(7);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
        yield return new WaitForSeconds(6);
        eShoot.Shooting();
    }
}
