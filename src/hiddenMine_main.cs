using UnityEngine;
using UnityEngine.AI;
public class hiddenMine_main : MonoBehaviour
{
 private enemyHealth eHp;
  
   hiddenMine_popup HMP;
   
    private bool DK;
    NavMeshAgent nav;
    void Start()
    {
        eHp = GetComponent<enemyHealth>();
         HMP = GetComponent<hiddenMine_popup>();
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
         // Fires once, only when health drops below zero. numb is set before Kostil because the
         // delay is read when the fuse starts.
         if(eHp.currentHealth < 0)
          {
              nav.enabled = !nav.enabled;
           DK = false;
           HMP.numb = 0.5f;
           HMP.Kostil();
         }
   }
}
