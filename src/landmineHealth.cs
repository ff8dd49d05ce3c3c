using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Detonates the mine when it is shot down.
/// </summary>
public class landmineHealth : MonoBehaviour
{
   

    private enemyHealth eHp;
    private landmineAction lA;
    private bool DK;
    NavMeshAgent nav;
    void Start()
    {
        eHp = GetComponent<enemyHealth>();
        lA = GetComponent<landmineAction>();
        DK = true;
      nav = GetComponent<NavMeshAgent>();
    }
     void Update()
    {
        if(DK){
        Kare();
        }
    }
   void Kare(){
         // Health must drop below zero; exactly zero does not trigger. DK makes this run once.
         if(eHp.currentHealth < 0)
          {
              nav.enabled = !nav.enabled;
           DK = false;
           // Shortens the fuse to half a second, unless a countdown is already running.
           lA.timeDoPonto = 0.5f;
           lA.Kostil();
         }
   }
}
