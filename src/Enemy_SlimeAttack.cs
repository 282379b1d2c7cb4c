/*
 * Chasing controller for the attack slime. While the player is outside a flat box around it, the
 * slime walks toward the player with a looping move animation. It always turns to face the player,
 * and when the cooldown expires with the player in range it calls SlimeAttackAttack.Attack
 * directly.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class Enemy_SlimeAttack : MonoBehaviour
{
    /// <summary>
    /// Fetched from this object at Start, so an Enemy_Stats component must sit on the same
    /// GameObject.
    /// </summary>
    Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] SlimeAttackAttack enemyAttack;
    [SerializeField] GameObject player;
    [SerializeField] Slider hpslide;
    bool isFlipped;
    bool playerApproached;
    float cooldown;
    void Start()
    {
        enemy_Stats = GetComponent<Enemy_Stats>();
        player = GameObject.FindWithTag("Player");
        cooldown = enemy_Stats.attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
    }

    // Update is called once per frame
    void Update()
    {
        // The box is attackRange in x but only 0.2 of it in y. With a range of 5, the player must
        // be within 5 units in x and within 1 in y.
        playerApproached = Math.Abs(transform.position.x - player.transform.position.x) <= enemy_Stats.attackRange && Math.Abs(transform.position.y - player.transform.position.y) <= enemy_Stats.attackRange * 0.2;
        Enemy_movement();
        Enemy_attack();
    }

  private void Enemy_movement()
    {
        // Chases only while out of range and while speed is at least 0.5. If the attack script
        // shares this Enemy_Stats, the 0 speed it sets during an attack halts the chase.
        if (!playerApproached && enemy_Stats.speed >= 0.5f)
        {
            // MoveTowards never overshoots the player, so the slime stops on the player's position
            // rather than passing it.
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * enemy_Stats.speed);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/move-forward";
        }

        // Turns 180 degrees about y when the player crosses to the other side, and isFlipped
        // prevents turning again on every frame.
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
   private void Enemy_attack()
    {
        // The cooldown counts down only while it is positive, so an attack fires as soon as the
        // player enters the box after the wait.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
            // The attack is called here directly and the cooldown is restarted in the same step,
            // with no flag in between.
            enemyAttack.Attack();

            cooldown = enemy_Stats.attackRate;
        }
    }
}
