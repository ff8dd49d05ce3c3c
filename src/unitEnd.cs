/*
 * Polls the sibling unitHealth every frame. Once health is zero or below, it pins the NavMeshAgent
 * to the current position and clears the en flag on the walk, shoot and melee components. It also
 * stops the child particle emission and makes the Rigidbody non-kinematic so physics moves the
 * body.
 */
using UnityEngine;
using UnityEngine.AI;

public class unitEnd : MonoBehaviour
{
    unitHealth uHeal;
    NavMeshAgent nav;
    ParticleSystem ps;
    Rigidbody rg;
    // Start is called before the first frame update
    void Start()
    {
        uHeal = GetComponent<unitHealth>();
        nav = GetComponent<NavMeshAgent>();
        ps = GetComponentInChildren<ParticleSystem>();
        rg = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (uHeal.currentHealth <= 0)
        {
            Vector3 pos = transform.position;
            nav.SetDestination(pos);
            unitWalk uW = GetComponent<unitWalk>();
            uW.en = false;
            unitShoot uSh = GetComponent<unitShoot>();
            uSh.en = false;
            unitMelee uM = GetComponent<unitMelee>();
            uM.en = false;
            ps.enableEmission = false;
            rg.isKinematic = false;
        }
    }
}
