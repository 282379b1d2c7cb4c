/*
 * Stores a normal enemy's stats and health. A sword trigger adds the sword's SwordDamage and
 * PlayerAttackDam and passes the sum to TakeDamage. At zero health the enemy is destroyed, a death
 * prefab is spawned, and the GM's kill count rises. The trigger handler then drops loot and
 * reports experience.
 */
using UnityEngine;

public class Enemy_Stats : MonoBehaviour
{
    [SerializeField]
    public float health = 5;
    [SerializeField]
    public float attack = 2;
    [SerializeField]
    public float speed = 2;
    [SerializeField]
    public float attackRange = 1;
    [SerializeField]
    public float attackRate = 1;
    [SerializeField]
    private float expAmount = 20f;

    #region Enemy Spwan Anim after dying

    public GameObject EnemyDeadPrefab;


    [SerializeField]
    private float currentHealth;
    private int enemyKilled;


    private float SwordDamage;
    private float PlayerAttackDam;


    private void Start()
    {
        currentHealth = health;
    }

    public void TakeDamage(float dmg)
    {
        currentHealth -= dmg;

        // Check if the enemy's health has reached or fallen below zero
        if (currentHealth <= 0)
        {
            // Destroy the enemy object
            Destroy(gameObject);
            // The death effect is spawned at the enemy's position and removed after 3 seconds,
            // separately from the enemy itself.
            Destroy(Instantiate(EnemyDeadPrefab, transform.position, Quaternion.identity), 3f);

            GM gameController = GameObject.FindWithTag("GameController").GetComponent<GM>();

            if (gameController != null)
            {
                gameController.enemyKilled++;
            }
        }
    }



    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("itemSword"))
        {

            SwordDamage = other.gameObject.GetComponent<swordAttack>().SwordDamage;
            PlayerAttackDam = other.gameObject.GetComponent<swordAttack>().PlayerAttackDam;
            // With sword damage 5 and attack damage 10 against 5 health, one hit drops health to
            // -10 and kills the enemy.
            TakeDamage(SwordDamage + PlayerAttackDam);
            // Loot and experience are granted once, on the hit that kills the enemy.
            if (currentHealth <= 0)
            {
                GetComponent<LootBag>().InstantiateLoot(transform.position);// call loot bag


                /*inform the exp*/
                ExperienceManager.Instance.AddExperience(expAmount);
            }
        }
    }

    #endregion





}
