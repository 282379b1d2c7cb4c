/*
 * Drives a normal slime that chases the tagged player while outside attackRange, playing the move
 * animation and turning to face the player. It attacks through SlimeNormalAttack on a cooldown.
 * Update computes playerApproached first because movement and attack both read it.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class SlimeNormal : MonoBehaviour
{
    [SerializeField]
    private float health = 5;
    [SerializeField]
    private float attack = 2;
    [SerializeField]
    private float speed = 2;
    [SerializeField]
    private float attackRange = 1;
    [SerializeField]
    private float attackRate = 1;
    [SerializeField]
    private SkeletonAnimation SkeletonAnimation;

    private SlimeNormalAttack enemyAttack;

    [SerializeField]
    private GameObject player;
    [SerializeField]
    private Slider hpslide;

    private bool isFlipped = false;
    private bool playerApproached;
    private float cooldown;

    private void Start()
    {
        player = GameObject.FindWithTag("Player");
        // Starting the cooldown at attackRate delays the first attack by that many seconds after
        // spawn, even if the player starts in range.
        cooldown = attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
        enemyAttack = gameObject.GetComponent<SlimeNormalAttack>();
    }


    private void Update()
    {
        playerApproached = Vector2.Distance(transform.position, player.transform.position) <= attackRange;
        Enemy_movement();
        Enemy_attack();
    }

    private void Enemy_movement()
    {
        if (!playerApproached)
        {
            // The slime halts once it is within attackRange, because movement only runs while
            // playerApproached is false.
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * speed);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/move-forward";
        }
        

        // The 180-degree turn about y mirrors the slime. isFlipped makes that turn happen once per
        // side change.
        if (!isFlipped && transform.position.x < player.transform.position.x)
        {
            isFlipped = true;
            transform.Rotate(0, 180, 0);
        }
        if(isFlipped && transform.position.x > player.transform.position.x)
        {
            isFlipped = false;
            transform.Rotate(0, 180, 0);
        }
    }

    private void Enemy_attack()
    {
        // The cooldown counts down every frame. Only when the player is in range and the cooldown
        // has reached zero does the slime attack and the cooldown reset to attackRate.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && (cooldown <= 0))
        {
            enemyAttack.Attack();
            // With attackRate 1, the slime attacks at most about once per second while the player
            // stays in range.
            cooldown = attackRate;
        }
    }

    private string Enemy_status()
    {
        if (health <= 0)
        {
            return "dead";
        }

        return "";
    }




}
