/*
 * Tracks the objects tagged Enemy while they are inside this trigger. When the first one enters,
 * it waits timeDoPonto seconds, plays the child particle effect, toggles the mesh visibility and
 * deals dmg to each tracked object. OnTriggerExit removes enemies that leave, so only those still
 * inside when the delay ends are hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TRIGGER_BOMBUE : MonoBehaviour
{
    MeshRenderer mRender;
    ParticleSystem pSystem;
    public int dmg = 300;
    bool fuseLit = false;
    public float timeDoPonto = 1f;
    List<GameObject> ObjectsInRange = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        mRender = GetComponent<MeshRenderer>();
        pSystem = GetComponentInChildren<ParticleSystem>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            ObjectsInRange.Add(other.gameObject);
            StartCoroutine(Waiter());
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy")
        {
            ObjectsInRange.Remove(other.gameObject);
        }
    }

    IEnumerator Waiter()
    {
        // The fuseLit flag makes the bomb go off only once, however many enemies enter.
        if(!fuseLit)
        {
            fuseLit = true;
            yield return new WaitForSeconds(timeDoPonto);
            pSystem.Play();
            mRender.enabled = !mRender.enabled;
            Kill();
        }
    }

    public void Kill()
    {
        // Each list entry takes the full dmg, so with the default 300 every enemy still inside at
        // detonation has its TakeDamage called with 300.
        foreach (GameObject o in ObjectsInRange)
        {
            enemyHealth eH = o.GetComponent<enemyHealth>();
            eH.TakeDamage(dmg);
        }
    }
}
