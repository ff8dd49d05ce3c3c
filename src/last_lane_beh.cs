/*
 * Starts a fixed timeline in Start that depends on arch. Both variants walk at 2, 10 and 18
 * seconds. With arch 1 it shoots at 27, 44 and 53 seconds; any other value shoots twice, at 35 and
 * 44.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class last_lane_beh : MonoBehaviour
{
    private unitWalk uW;
    private enemyShoot eS;
    private unitMelee uM;

    /// <summary>
    /// Only 1 selects the three-shot variant; every other value, including the default 0, gives two
    /// shots.
    /// </summary>
    public int arch; 
    // Start is called before the first frame update
    void Start()
    {
        uW = GetComponent<unitWalk>();
        eS = GetComponent<enemyShoot>();
        uM = GetComponent<unitMelee>();
        StartCoroutine(Waiter());
    }
   IEnumerator Waiter(){
       if(arch==1){
       yield return new WaitForSeconds(2);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       yield return new WaitForSeconds(17);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       }
       else{
       yield return new WaitForSeconds(2);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(8);
        uW.Walking();
       yield return new WaitForSeconds(17);
        eS.Shooting();
       yield return new WaitForSeconds(9);
        eS.Shooting();
       }
    }

}
