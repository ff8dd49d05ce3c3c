/*
 * Tracks a unit's health, starting from startingHealth. TakeDamage subtracts damage and calls Die
 * once health reaches zero, and isDead makes any later damage a no-op. unitEnd polls currentHealth
 * to shut the unit down.
 */
using UnityEngine;
using UnityEngine.AI;

public class unitHealth : MonoBehaviour
{
    Animator anim;
    public int currentHealth;
    public int startingHealth = 15;
    CapsuleCollider capsuleCollider;
    bool isDead;
    NavMeshAgent nav;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        currentHealth = startingHealth;
        nav = GetComponent<NavMeshAgent>();
    }

    public void TakeDamage(int amount)
    {
        if (isDead)
            return;
        currentHealth -= amount;
        if (currentHealth <= 0)
        {
            Die();
        }
    }

    public void Die()
    {
        // The int overload of Random.Range excludes the upper bound, so DeathNumb is 1, 2 or 3.
        int i = Random.Range(1, 4);
        anim.SetInteger("DeathNumb", i);
        nav.speed = 0;
        capsuleCollider.enabled = !capsuleCollider.enabled;
        isDead = true;
        // Layer 2 is Unity's built-in Ignore Raycast layer. The Dead tag removes the unit from
        // lookups by its old tag.
        gameObject.layer = 2;
        gameObject.tag = "Dead";
    }
}
