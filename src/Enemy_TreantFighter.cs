/*
 * Treant fighter controller. It chases the player while out of range, faces them, and runs a
 * cooldown that sets attackReady. Update turns that flag into one TreantFighterAttack.Attack call.
 * The attack script reads the public player field from this class to place its ranged attack.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class Enemy_TreantFighter : MonoBehaviour
{
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] TreantFighterAttack enemyAttack;
    /// <summary>
    /// Public because TreantFighterAttack spawns its diamond attack at this object's position. It
    /// is replaced at Start by the object tagged Player.
    /// </summary>
    [SerializeField] public GameObject player;
    [SerializeField] Slider hpslide;
    bool isFlipped, playerApproached;
    float cooldown;
    
    public Vector2 player_position;
    bool attackReady = false;



    void Start()
    {
        player = GameObject.FindWithTag("Player");
        // Starting with a full attackRate delays the first attack by that many seconds.
        cooldown = enemy_Stats.attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
    }

    // Update is called once per frame
    void Update()
    {
        // The box is attackRange in x and half of it in y. For example, a range of 6 means within
        // 6 units in x and within 3 in y.
        playerApproached = Math.Abs(transform.position.y - player.transform.position.y) <= enemy_Stats.attackRange * 0.5 && Math.Abs(transform.position.x - player.transform.position.x) <= enemy_Stats.attackRange;
        Enemy_movement();
        Enemy_attack_cooldown();
        if (attackReady)
        {
            attackReady = false;
            enemyAttack.Attack();
        }
    }

    private void Enemy_movement()
    {
        // Moves only with a speed of at least 0.05. The attack script sets speed to 0 during smash
        // or diamond and restores it in idle.
        if (!playerApproached && enemy_Stats.speed >= 0.05f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * enemy_Stats.speed);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/move-forward";
        }

        // A 180 degree turn about y each time the player changes side. isFlipped keeps it from
        // repeating every frame.
        if (!isFlipped && (transform.position.x < player.transform.position.x))
        {
            isFlipped = true;
            transform.Rotate(0f, 180f, 0f);
        }

        if (isFlipped && (transform.position.x > player.transform.position.x))
        {
            isFlipped = false;
            transform.Rotate(0f, 180f, 0f);
        }
    }
       
   private void Enemy_attack_cooldown()
    {
        // The cooldown counts down only while positive, so the first frame in range after the wait
        // starts an attack.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
            // Even when this is set, the attack script ignores the call until its previous attack
            // has returned to idle, and the cooldown restarts either way.
            attackReady = true; 

            cooldown = enemy_Stats.attackRate;
        }
    }

    private string Enemy_status()
    {
        // Returns "dead" once health is 0 or below, and an empty string otherwise.
        if (enemy_Stats.health <= 0f)
        {
            return "dead";
        }
        else
        {
            return "";
        }
    }
   
}
