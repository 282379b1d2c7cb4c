/*
 * Fusion slime controller. It chases the player while out of range, faces the player, and runs a
 * cooldown that sets attackReady. Update clears that flag and calls SlimeFusionAttack.Attack in
 * the same frame. Its in-range box is much flatter than the other enemies' boxes, and while moving
 * it plays its idle animation on a loop.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class Enemy_SlimeFusion : MonoBehaviour
{
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] SlimeFusionAttack enemyAttack;
    [SerializeField] GameObject player;
    [SerializeField] Slider hpslide;
    bool isFlipped;
    bool playerApproached;
    float cooldown;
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
        // The y band is only 0.1 of attackRange. With a range of 10, the player must be within 10
        // units in x and within 1 in y.
        playerApproached = Math.Abs(transform.position.y - player.transform.position.y) <= enemy_Stats.attackRange * 0.1 && Math.Abs(transform.position.x - player.transform.position.x) <= enemy_Stats.attackRange;
         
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
        // The threshold here is 0.05, lower than the normal slime's 0.5, so small nonzero speeds
        // still move it. A speed of 0 stops it.
        if (!playerApproached && enemy_Stats.speed >= 0.05f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * enemy_Stats.speed);
            SkeletonAnimation.loop = true;
            // This animation is set on every frame spent moving, not once on entering the movement
            // state.
            SkeletonAnimation.AnimationName = "action/idle/normal";
        }

        // isFlipped is set on a 180 degree turn about y when the player is to the right, and
        // cleared on the turn back when the player is to the left.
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
        // The timer stops at 0 or below and waits there, so the first frame with the player in
        // range triggers an attack.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
            // Consumed by Update right after this method returns, and the cooldown restarts at the
            // same moment.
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
