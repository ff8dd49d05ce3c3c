/*
 * Tracks a plain integer health pool for targets that newShoot's raycast damages, and marks the
 * object dead once the pool reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HP : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;

    BoxCollider boxCollider;
    public bool isDead = false;

    void Start()
    {
        boxCollider = GetComponent<BoxCollider>();
        currentHealth = startingHealth;
    }

    /// <summary>
    /// Subtracts and checks for death in the same call. From 100, hits of 40 leave 60, then 20,
    /// then -20, which calls Die. Later hits are ignored.
    /// </summary>
    public void TakeDamage (int amount)
    {
        if (isDead == false)
        {
            currentHealth -= amount;
            if (currentHealth <= 0)
            {
                Die ();
            }
        }
        else
        {
            return;
        }
    }
	
    void Die()
    {
        isDead = true;
        Debug.Log("Dead");

    }
}
