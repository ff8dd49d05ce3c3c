/*
 * Each frame, once enemyHealth reports zero or less, clears flags on this object's unitMelee,
 * ACTIVATOR and Exploder. New trigger entries then no longer start the ACTIVATOR blast, and the
 * Exploder charge loop ends.
 */
using UnityEngine;

public class bomberEND : MonoBehaviour
{
    private unitMelee uM;
    private ACTIVATOR act;
    private Exploder exp;
    public GameObject bomb;
    enemyHealth eHp;
    bool eneb;
    void Start()
    {
        eHp = GetComponent<enemyHealth>();
        uM = GetComponent<unitMelee>();
        act = GetComponent<ACTIVATOR>();
        exp = GetComponent<Exploder>();
    }

    void Update()
    {
        if(eHp.currentHealth <= 0){
            eneb=false;
            uM.en = false;
            act.realy = false;
            exp.ene = false;
          
        }
    }
}
