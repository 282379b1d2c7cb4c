/*
 * A pursuing enemy that sets its stats from the player object found by tag in Start, then each
 * frame runs toward that player until within BossState.attackRange, turning to face them. A sword
 * trigger lowers currentHealth by the player's attack plus the sword's damage, minus defence. It
 * needs a BossState on the same object and Player and PlayerMovement components on the tagged
 * player.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour
{


    [SerializeField]
    public float maxHealth = 1500f;

    BossState BossState;

    [Header("Boss Stats")]
    [SerializeField]
    public float currentHealth;
    [SerializeField]
    public float attack;
    [SerializeField]
    private float defence;
    [SerializeField]
    private float speed;

    [SerializeField]
    private SkeletonAnimation SkeletonAnimation;

    [SerializeField]
    private SlimeAttackAttack enemyAttack;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private Slider hpslide;

    private bool isFlipped = false;
    private bool playerApproached;
    private float cooldown;


    private void Start()
    {
        // BossState must be fetched first, because cooldown below and every Update read its
        // settings.
        BossState = GetComponent<BossState>();
        player = GameObject.FindWithTag("Player");
        cooldown = BossState.attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();


        // With player attack 10, defence 10 and max health 100, the boss gets attack 12, defence
        // 12 and max and current health 1000.
        attack = player.GetComponent<Player>().attack *1.2f;
        defence = player.GetComponent<Player>().defence * 1.2f;
        maxHealth = player.GetComponent<Player>().maxHealth * 10f;
        currentHealth = maxHealth;
        speed = player.GetComponent<PlayerMovement>().speed * 0.8f;
        
        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
    }


    private void Update()
    {
        playerApproached = Vector2.Distance(transform.position, player.transform.position) <= BossState.attackRange;
        Enemy_movement();
    }

    private void Enemy_movement()
    {
        if (!playerApproached)
        {
            // Speed is scaled by 0.8 again here, so a player speed of 5 becomes 4 in Start and 3.2
            // units per second of movement.
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * speed * 0.8f);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/run";
        }


        // isFlipped records the facing side, so the 180-degree turn happens once per side change
        // instead of every frame.
        if (!isFlipped && transform.position.x < player.transform.position.x)
        {
            isFlipped = true;
            transform.Rotate(0, 180, 0);
        }
        if (isFlipped && transform.position.x > player.transform.position.x)
        {
            isFlipped = false;
            transform.Rotate(0, 180, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("itemSword"))
        {
            float PlayerAtt = player.GetComponent<Player>().attack;
            float sworddmg = player.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<swordAttack>().SwordDamage;
            BossTakeDamage(PlayerAtt + sworddmg);
        }
    }

    private void BossTakeDamage(float damage)
    {
        // Defence is a flat subtraction, and the result is clamped at zero. A 20-point hit against
        // defence 12 removes 8 health, and any hit of 12 or less removes nothing.
        damage -= defence; 
        currentHealth -= damage > 0? damage : 0;
    }




}
