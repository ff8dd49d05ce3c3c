using UnityEngine;
using UnityEngine.AI;
public class hiddenMine_main : MonoBehaviour
{
 private enemyHealth eHp;
  
   hiddenMine_popup HMP;
   
    private bool armed;
    NavMeshAgent nav;
    void Start()
    {
        eHp = GetComponent<enemyHealth>();
         HMP = GetComponent<hiddenMine_popup>();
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
         // Fires once, only when health drops below zero. numb is set before StartFuse because the
         // delay is read when the fuse starts.
         if(eHp.currentHealth < 0)
          {
              nav.enabled = !nav.enabled;
           armed = false;
           HMP.numb = 0.5f;
           HMP.StartFuse();
         }
   }
}
