/*
 * Runs once in Start. If the commander's commanderShoot has en set, it clears en on each enemy's
 * enemyShoot and activates every object in activates; otherwise nothing changes.
 */
using UnityEngine;

public class last_lane_predictor : MonoBehaviour
{
    public GameObject commander;
    public GameObject[] enemies;
    public GameObject[] activates;
    // Start is called before the first frame update
    void Start() 
    {
        Check();
    }

    void Check()
    {
        commanderShoot cS = commander.GetComponent<commanderShoot>();
        if(cS.en){
            foreach(GameObject enem in enemies){
                enemyShoot eS = enem.GetComponent<enemyShoot>();
                eS.en = false;
            }
            foreach(GameObject act in activates){
                act.SetActive(true);
            }
        }
    }
}
