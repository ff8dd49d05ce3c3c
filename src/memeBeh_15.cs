/*
 * Loops forever from Start, walking every nine seconds while acting is false. A Unit entry while
 * oneshot is true sets acting, after which each cycle shoots at 8 and 15 seconds and walks at 24.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class memeBeh_15 : MonoBehaviour
{
    private unitWalk uW;
    private enemyShoot eS;
    public bool acting;

    // Start is called before the first frame update
    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
        StartCoroutine(Waiter());
    }
    public bool oneshot;
    void OnTriggerEnter(Collider other) 
    {
       if(other.tag == "Unit" && oneshot){
           oneshot=false;
           acting = true;
       }
    }
    IEnumerator Waiter()
    {
        while(true){
            // acting is read only at the top of each cycle, so a switch takes effect after the
            // current wait.
            if(!acting){
                yield return new WaitForSeconds(9);
                    uW.Walking();
            }
         else{
         
          yield return new WaitForSeconds(8);
          eS.Shooting();
          yield return new WaitForSeconds(7);
          eS.Shooting();
          yield return new WaitForSeconds(9);
          uW.Walking();

         }
        }
    }    
}
