/*
 * Moves a unit forward on command. After 2 s, the coroutine sets walking speed, plays the walk
 * clip and animation, and sends the NavMeshAgent multiplyBy units along its current facing. After
 * 6.25 s it clears the animation, stops the sound and sets walkComplete. The sound and animation
 * run on that timer, independent of when the agent arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class unitWalk : MonoBehaviour
{
    Animator anim;
    NavMeshAgent nav;
    public AudioClip walkClip;
    AudioSource Audio;
    public int multiplyBy;
    public bool walkComplete;
    public bool en = true;
    void Start()
    {
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();
        Audio = GetComponent<AudioSource>();
    }

    public void Walking()
    {
        if (en)
        {
            StartCoroutine(Acting());
            walkComplete = false;
        }
    }

    IEnumerator Acting()
    {
        Audio.volume = 0.024f;
        yield return new WaitForSeconds(2f);
        nav.speed = 0.625f;
        Audio.clip = walkClip;
        Audio.Play();
        anim.SetBool("IsWalking", true);
        // multiplyBy is an int, so the step is a whole number of units. For example, 4 from
        // (0,0,0) facing +Z gives runTo (0,0,4).
        var runTo = transform.position + transform.forward * multiplyBy;
        NavMeshHit hit;
        NavMesh.SamplePosition(runTo, out hit, multiplyBy, NavMesh.GetNavMeshLayerFromName("Walkable"));
        yield return new WaitForEndOfFrame();
        nav.SetDestination(runTo);
        yield return new WaitForSeconds(6.25f);
        anim.SetBool("IsWalking", false);
        walkComplete = true;
        Audio.Stop();
    }
}
