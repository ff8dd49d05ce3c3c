/*
 * Holds an enemy's health. TakeDamage only subtracts, and Update calls Die on the first frame the
 * value is at or below zero, so death lands on the frame after the hit.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemyHealth : MonoBehaviour
{
    public int startingHealth = 15;
    public int currentHealth;

    Animator anim;
    CapsuleCollider capsuleCollider;
    bool isDead = false;
    NavMeshAgent nav;

    void Start()
    {
        capsuleCollider = GetComponent<CapsuleCollider>();
        currentHealth = startingHealth;
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();
    }


    void Update()
    {
        if (currentHealth <= 0 && isDead == false)
        {
            Die ();
        }
    }

    public void TakeDamage (int amount)
    {
        if (isDead == false)
        {
            currentHealth -= amount;
        }
        else
        {
            return;
        }
    }
	
    public void Die()
    {
        isDead = true;
        // Integer Range excludes its upper bound, so the death animation index is 1, 2 or 3.
        int dmNumb = Random.Range (1, 4);

        anim.SetInteger("DeathNumb", dmNumb);
        nav.speed = 0f;
        // Layer 2 is Unity's Ignore Raycast layer. Together with toggling an enabled collider off,
        // this stops later raycasts and triggers from finding the body.
        capsuleCollider.enabled = !capsuleCollider.enabled;
        gameObject.layer = 2;
        gameObject.tag = "Dead";

    }
}
