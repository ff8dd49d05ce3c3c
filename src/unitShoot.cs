/*
 * Fires one aimed shot per Shooting call. The coroutine raises the shooting animation, and after 1
 * s plays the sound and particles and faces the nearest Enemy-tagged object if it is closer than
 * 200 units. After another second it raycasts forward up to range on the Shootable layer. After a
 * final second it sets shootComplete and restores the rotation saved at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class unitShoot : MonoBehaviour
{
    Animator anim;
    Ray shootRay;
    RaycastHit shootHit;
    int shootableMask;
    Quaternion startTrans;

    public AudioClip shotClip;
    AudioSource Audio;
    ParticleSystem shotParticles;

    public bool shootComplete;
    public float range = 30f;
    public bool en = true;
    /// <summary>
    /// all only gates the damage. When false, the shot still plays and casts its ray but hurts
    /// nothing.
    /// </summary>
    public bool all = true;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        shootableMask = LayerMask.GetMask("Shootable");
        startTrans = transform.rotation;
        Audio = GetComponent<AudioSource>();
        shotParticles = GetComponentInChildren<ParticleSystem>();
    }

    public void Shooting()
    {
        if (en)
        {
            StartCoroutine(Waiter());
            shootComplete = false;
        }
    }

    IEnumerator Waiter()
    {
        anim.SetBool("IsShooting", true);
        yield return new WaitForSeconds(1f);
        Audio.clip = shotClip;
        Audio.volume = 0.4f;
        Audio.Play();
        shotParticles.Play();
        Transform enemyMinimal = null;
        float minimalDistance = Mathf.Infinity;
        Vector3 startPos = transform.position;
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // A linear scan for the closest enemy by straight-line distance. With no Enemy objects,
        // enemyMinimal stays null and the unit keeps its facing.
        foreach (GameObject o in enemies)
        {
            float distance = Vector3.Distance(startPos, o.transform.position);
            if (distance < minimalDistance)
            {
                enemyMinimal = o.transform;
                minimalDistance = distance;
            }
        }
        if (enemyMinimal != null && Vector3.Distance(transform.position, enemyMinimal.position) < 200f)
            transform.LookAt(enemyMinimal);
        yield return new WaitForSeconds(1f);
        shootRay.origin = transform.position;
        shootRay.direction = transform.forward;
        anim.SetBool("IsShooting", false);
        if (Physics.Raycast(shootRay, out shootHit, range, shootableMask))
        {
            enemyHealth eH = shootHit.collider.GetComponent<enemyHealth>();
            if (eH != null && all == true)
            {
                // The int overload of Random.Range excludes the maximum, so a hit deals 14, 15 or
                // 16.
                eH.TakeDamage(Random.Range(14, 17));
            }
        }
        yield return new WaitForSeconds(1f);
        shootComplete = true;
        transform.rotation = startTrans;
    }
}
