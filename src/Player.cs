/*
 * Keeps the player's health, attack, defence and experience, and shows them on sliders and a level
 * label found in Start. Enemy triggers, boss triggers, enemy collisions and ParticleDamage all
 * deal damage through TakeDamage. Update shows the game-over screen and destroys the player once
 * health drops below zero. Experience arrives through ExperienceManager's event, and each level-up
 * raises stats by 10 percent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class Player : MonoBehaviour
{
    //Default MyInstance method
    #region Singleton

    private static Player instance;

    /// <summary>
    /// Finds the first Player in the scene on first access and caches it for later calls.
    /// </summary>
    public static Player MyInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindFirstObjectByType<Player>();
            }
            return instance;
        }
    }
    #endregion

    [SerializeField]
    public float maxHealth = 100f;

    public float attackRate = 2f;

    [Header("Player Health")]
    [SerializeField]
    private GameObject healthSlider;
    private Slider slider;

    [SerializeField]
    public float currentHealth;
    private void OnGUI()
    {
        // Only an object tagged Player drives the slider. With a lerp ratio of about 0.016, each
        // call closes about 1.6 percent of the remaining gap, so the bar eases toward
        // currentHealth.
        if (gameObject.tag == "Player")
        {
            // Calculate the lerp ratio based on the current slider value and the target value.
            float lerpRatio = Time.deltaTime / 1; // Adjust this value to control the lerp speed.

            // Use the Lerp function to smoothly update the slider value.
            slider.value = Mathf.Lerp(slider.value, currentHealth, lerpRatio);
        }

    }
    public void UpdateHealth(float mod)
    {
        currentHealth += mod;
    }


    [Header("Player Attack Damge")]
    [SerializeField]
    public float attack = 10f;


    [Header("Player Defence")]
    [SerializeField]
    public float defence = 10f;

    private bool isDead;
    public GameObject gameOverUI;
    // Function to reduce the player's health when taking damage
    public void TakeDamage(float damage)
    {
        // Defence acts as a percentage reduction. With defence 10, damage is multiplied by 0.9, so
        // a 20-point hit costs 18 health; from defence 100 up a hit costs nothing.
        damage *= (1 - defence / 100);
        currentHealth -= damage > 0 ? damage : 0;
        // The hit effect is spawned as a child of the player, so it moves with the player.
        Instantiate(takeDamageFx, transform);
    }

    public float cooldown;
    private void Update()
    {
        // Death requires health below zero, so exactly 0 leaves the player alive. isDead stops a
        // second pass before the deferred Destroy takes effect.
        if (currentHealth < 0 && !isDead)
        {
            gameOverUI.SetActive(true);
            isDead = true;
            Destroy(gameObject);
        }

    }

    public void ParticleDamage(float damage)
    {
        TakeDamage(damage);
    }
    [Header("Other")]
    [SerializeField]
    private ParticleSystem takeDamageFx;



    ////EXP Bar

    [Header("Player EXP")]
    #region EXP

    [SerializeField]
    private GameObject level;

    [SerializeField]
    private GameObject ExpSlider;
    private Slider sliderExp;
    private TMP_Text levelText;

    [SerializeField]
    private float currentExperience;
    [SerializeField]
    private float maxExperience;
    [SerializeField]
    private float currentLevel;
    private void OnEnable()
    {
        // The handler is tied to this component being enabled. OnDisable removes the same handler,
        // so a disabled or destroyed player gets no more events.
        ExperienceManager.Instance.OnExperienceChange += HandleExperienceChange;
    }

    private void OnDisable()
    {
        ExperienceManager.Instance.OnExperienceChange -= HandleExperienceChange;
    }

    private void HandleExperienceChange(float newExperience) // update the exp bar in EXPBar
    {
        currentExperience += newExperience;

        // Only one level-up happens per event, and levelUp resets experience to 0. For example,
        // 120 experience against a 100 maximum gives one level and 0 experience.
        if (currentExperience >= maxExperience)
        {
            levelUp();
        }


        if (sliderExp != null)
        {
            sliderExp.value = currentExperience;
            sliderExp.maxValue = maxExperience;
        }

        if (levelText != null)
        {
            levelText.text = "Level " + currentLevel.ToString();
        }
    }

    /// <summary>
    /// Raises attack, defence and maxHealth by 10 percent each, and adds the extra max health to
    /// current health, capped at the new maximum. It then increments the level, clears experience,
    /// calls PushStats on the first openInventory found and sets the next threshold.
    /// </summary>
    private void levelUp()
    {
        //attack

        attack = attack + attack * 0.1f;


        //defence

        defence = defence + defence * 0.1f;


        //Health
        addHealth = maxHealth * 0.1f;

        // From max health 100, addHealth is 10, so max becomes 110 and current health 80 becomes
        // 90.
        maxHealth = maxHealth + addHealth;

        currentHealth += addHealth;

        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }


        currentLevel++;
        currentExperience = 0;
        // An openInventory object must exist in the scene whenever a level-up happens.
        FindFirstObjectByType<openInventory>().PushStats();

        // Increase the max experience for the next level
         maxExperience = CalculateMaxExperience(currentLevel + 1);


        if (slider != null)
        {
            slider.maxValue = maxHealth;
        }
    }


    private float CalculateMaxExperience(float level)
    {
        float baseExperience = 100f;
        float experienceIncreasePerLevel = 50f;

        // Level 1 needs 100 and each level adds 50. levelUp passes the level after the new one, so
        // reaching level 2 sets the next threshold to 200.
        return baseExperience + (level - 1) * experienceIncreasePerLevel;
    }
    #endregion

    private void Start()
    {
        // Objects tagged GameOverScreen, ExpBar and LevelText must exist in the scene before Start
        // runs.
        gameOverUI = GameObject.FindGameObjectWithTag("GameOverScreen").transform.GetChild(0).gameObject;

        currentHealth = maxHealth;
        healthSlider = transform.GetChild(1).GetChild(0).gameObject;


        ExpSlider = GameObject.FindGameObjectWithTag("ExpBar");
        level = GameObject.FindGameObjectWithTag("LevelText");
        sliderExp = ExpSlider.GetComponent<Slider>();

        sliderExp.maxValue = maxExperience; // Set the maximum value for exp bar
        levelText = level.GetComponent<TMP_Text>();


        if (healthSlider != null)
        {
            slider = healthSlider.GetComponent<Slider>();
            if (slider != null)
            {
                slider.maxValue = maxHealth;
            }
            else
            {
                Debug.LogError("Slider component not found on the healthSlider object.");
            }
        }
        else
        {
            Debug.LogError("HealthSlider object not found with the 'HealthBar' tag.");
        }

    }


    private float addHealth;


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("EnemyAttack"))
        {
            float enemyAttack = other.GetComponentInParent<Enemy_Stats>().attack;
            TakeDamage(enemyAttack);
        }

        if (other.gameObject.CompareTag("BossAttack"))
        {
            Debug.Log("taken dmg from boss");
            // A boss hit adds the boss's attack to the hitting object's SwordDamage, then defence
            // reduces the total. Attack 12 plus sword 8 gives 20, which defence 10 cuts to 18.
            float bossAttack = GameObject.FindGameObjectWithTag("Boss").GetComponent<Boss>().attack;
            float swordDamage = other.gameObject.GetComponent<swordAttack>().SwordDamage;
            float overallDamage = swordDamage + bossAttack;
            TakeDamage(overallDamage);

        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.CompareTag("Enemy"))
        {
            float enemyAttack = other.gameObject.GetComponent<Enemy_Stats>().attack;
            TakeDamage(enemyAttack);
        }


    }

}
