using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Detonates the mine when it is shot down.
/// </summary>
public class landmineHealth : MonoBehaviour
{
   

    private enemyHealth eHp;
    private landmineAction lA;
    private bool armed;
    NavMeshAgent nav;
    void Start()
    {
        eHp = GetComponent<enemyHealth>();
        lA = GetComponent<landmineAction>();
        armed = true;
      nav = GetComponent<NavMeshAgent>();
    }
     void Update()
    {
        if(armed){
        CheckHealth();
        }
    }
   void CheckHealth(){
         // Health must drop below zero; exactly zero does not trigger. armed makes this run once.
         if(eHp.currentHealth < 0)
          {
              nav.enabled = !nav.enabled;
           armed = false;
           // Shortens the fuse to half a second, unless a countdown is already running.
           lA.timeDoPonto = 0.5f;
           lA.StartFuse();
         }
   }
}
