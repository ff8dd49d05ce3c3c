/*
 * On the first Unit entry, rolls a random 0 or 1, prints it, and starts a schedule of three shots
 * at 1, 9 and 17 seconds after the roll.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

public class enemyBeh12 : MonoBehaviour
{
    enemyShoot eShoot;
   unitWalk uWalk;
     bool oneshot = true;
    void OnTriggerEnter(Collider other){
    
     // oneshot makes only the first Unit contact start the schedule.
     if(other.tag == "Unit" && oneshot){
             oneshot=false;
        Roll();
     }
 
    }

    void Start()
    {
         eShoot = GetComponent<enemyShoot>();
        uWalk = GetComponent<unitWalk>();
    }
    void Roll(){
        // Random.Range with int arguments excludes the upper bound, so rand is 0 or 1.
        int rand = Random.Range(0,2);
        // print writes the roll to the Unity console.
        print(rand);
        // Both branches start the same Waiter schedule.
        switch(rand)
        {
            case 0:
                StartCoroutine(Waiter());
            break;
            
              case 1:
                StartCoroutine(Waiter());
          break;
        }
    }
IEnumerator Waiter(){
        yield return new WaitForSeconds(1);
        eShoot.Shooting();
        yield return new WaitForSeconds(8);
        eShoot.Shooting();
        yield return new WaitForSeconds(8);
        eShoot.Shooting();
    }
}
