/*
 * Normal slime controller. While the player is outside a box around it, it walks toward them with
 * a looping move animation. It turns to face the player, and when the cooldown runs out with the
 * player in range it calls SlimeNormalAttack.Attack directly.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class Enemy_SlimeNormal : MonoBehaviour
{
    /// <summary>
    /// Fetched from this object at Start, so Enemy_Stats must be on the same GameObject.
    /// </summary>
    Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] SlimeNormalAttack enemyAttack;
    [SerializeField] GameObject player;
    bool isFlipped;
    bool playerApproached;
    float cooldown;
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        enemy_Stats = GetComponent<Enemy_Stats>();
        cooldown = enemy_Stats.attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
    }

    // Update is called once per frame
    void Update()
    {
        // The box is attackRange in x and half of it in y. With a range of 4, the player must be
        // within 4 units in x and within 2 in y.
        playerApproached = Math.Abs(transform.position.x - player.transform.position.x) <= enemy_Stats.attackRange && Math.Abs(transform.position.y - player.transform.position.y) <= enemy_Stats.attackRange * 0.5;
        Enemy_movement();
        Enemy_attack();
    }

  private void Enemy_movement()
    {
        // Movement needs speed of at least 0.5. The attack script zeroes speed while attacking,
        // which stops the chase if both scripts use the same Enemy_Stats.
        if (!playerApproached && enemy_Stats.speed >= 0.5f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * enemy_Stats.speed);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/move-forward";
        }

        // Turns 180 degrees about y once per change of side, and isFlipped records the current
        // turn.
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
        // The timer only counts down while positive, and it stays at 0 or below until an attack
        // can fire.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
            // Attacks and restarts the cooldown in the same step. Each attack therefore waits a
            // full attackRate after the last one.
            enemyAttack.Attack();
            cooldown = enemy_Stats.attackRate;
        }
    }
}
