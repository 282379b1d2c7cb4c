/*
 * Aquatic wolf controller. It chases the player, faces them, and attacks through WolfAquaticAttack
 * when the cooldown ends. Its in-range box is very wide in x, so it stops and casts from much
 * farther away horizontally than the other enemies. A cooldown sets attackReady, and Update clears
 * the flag and fires the attack in the same frame.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class Enemy_WolfAquatic : MonoBehaviour
{
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] WolfAquaticAttack enemyAttack;
    [SerializeField] GameObject player;
    [SerializeField] Slider hpslide;
    bool isFlipped;
    bool playerApproached;
    float cooldown;
    bool attackReady = false;
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        // Starting with a full attackRate delays the first cast by that many seconds.
        cooldown = enemy_Stats.attackRate;
        SkeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
    }

    // Update is called once per frame
    void Update()
    {
        // The x reach is 18 times attackRange and the y reach is half of attackRange. With a range
        // of 1, the player must be within 18 units in x and within 0.5 in y.
        playerApproached = Math.Abs(transform.position.y - player.transform.position.y) <= enemy_Stats.attackRange * 0.5 && Math.Abs(transform.position.x - player.transform.position.x) <= enemy_Stats.attackRange * 18;
         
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
        // Moves only while out of that box and while speed is at least 0.05, so the zero speed set
        // by cast stops it.
        if (!playerApproached && enemy_Stats.speed >= 0.05f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * enemy_Stats.speed);
            SkeletonAnimation.loop = true;
            SkeletonAnimation.AnimationName = "action/move-forward";
        }

        // A 180 degree turn about y whenever the player changes side. isFlipped keeps the turns
        // paired.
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
        // Counts down only while positive, and stays at 0 or below until the player enters the
        // box.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
            // Consumed in Update on the same frame, and the cooldown restarts immediately.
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
