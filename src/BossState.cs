/*
 * Holds the boss's combat settings and its own health pool. TakeDamage lowers that health, and at
 * zero or below it destroys the object, adds a kill to the GM found by tag, drops loot and reports
 * experience.
 */
using UnityEngine;

public class BossState : MonoBehaviour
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
    private float currentHealth;
    [SerializeField]
    private GameObject healthSlider;


    private int enemyKilled;

    private float expAmount = 20f;

    private void Start()
    {
        currentHealth = health;
    }

    private void Update()
    {

    }

    public void TakeDamage(float dmg)
    {
        currentHealth -= dmg;

        // Check if the enemy's health has reached or fallen below zero
        if (currentHealth <= 0)
        {


            // Destroy the enemy object
            Destroy(gameObject);

            // Destroy only takes effect at the end of the frame. This component and its transform
            // are therefore still usable for the GM lookup, the loot position and the experience
            // call.
            GM gameController = GameObject.FindWithTag("GameController").GetComponent<GM>();

            if (gameController != null)
            {
                gameController.enemyKilled++;
                Debug.Log("Enemies Killed: " + gameController.enemyKilled);
            }
            GetComponent<LootBag>().InstantiateLoot(transform.position);// call loot bag


            /*inform the exp*/
            ExperienceManager.Instance.AddExperience(expAmount);
        }
    }

}
