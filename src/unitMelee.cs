/*
 * Performs a limited number of charges. After a 1 s wind-up, the coroutine plays the running
 * animation and sound and sends the NavMeshAgent multiplyBy units straight ahead at runningSpeed.
 * After 3 s it stops and sets chargeComplete. The agent moves the transform but does not rotate
 * it, so the unit keeps its facing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class unitMelee : MonoBehaviour
{
    Animator anim;
    NavMeshAgent nav;
    public float runningSpeed = 1.5f;
    public bool chargeComplete;
    int current_it;
    public bool en = true;
    public float multiplyBy = 6;
    public int max = 3;

    public AudioClip shotClip;
    AudioSource Audio;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();
        Audio = GetComponent<AudioSource>();
        nav.updatePosition = true;
        nav.updateRotation = false;
    }

    public void Charge()
    {
        // current_it counts started charges, so with max 3 a fourth call does nothing.
        if (en && (current_it < max))
        {
            StartCoroutine(Charging());
            current_it++;
            chargeComplete = false;
        }
    }

    IEnumerator Charging()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("IsRunning", true);
        Audio.volume = 0.024f;
        Audio.clip = shotClip;
        Audio.Play();
        var runTo = transform.position + transform.forward * multiplyBy;
        NavMeshHit hit;
        NavMesh.SamplePosition(runTo, out hit, multiplyBy, NavMesh.GetNavMeshLayerFromName("Walkable"));
        // en is checked again because unitEnd may clear it during the one-second wind-up. A unit
        // that died in that time does not run.
        if (en)
            nav.SetDestination(runTo);
        nav.speed = runningSpeed;
        yield return new WaitForSeconds(3f);
        Audio.Stop();
        anim.SetBool("IsRunning", false);
        chargeComplete = true;
    }
}
