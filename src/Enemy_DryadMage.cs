/*
 * Dryad mage controller. Each frame it checks whether the player is inside a box around it, walks
 * a looping waypoint path, turns to face the player, and counts down its attack cooldown. When the
 * cooldown fires it sets attackReady, and Update clears that flag and turns it into one
 * DryadMageAttack.Attack call in the same frame. Unlike the chasing enemies, it keeps patrolling
 * while the player is in range.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class Enemy_DryadMage : MonoBehaviour
{
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] SkeletonAnimation SkeletonAnimation;
    [SerializeField] DryadMageAttack enemyAttack;
    [SerializeField] GameObject[] waypoints;
    [SerializeField] GameObject player;
    [SerializeField] Slider hpslide;
    bool isFlipped, playerApproached;
    float cooldown;
    int index;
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
        // The box reaches attackRange to each side in x and half of that in y. With a range of 4,
        // the player must be within 4 units in x and within 2 in y.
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

        // A waypoint counts as reached within 0.1 units. index then moves on and wraps, so with
        // three waypoints it runs 0, 1, 2, 0.
        if(Vector2.Distance(transform.position, waypoints[index].transform.position) < 0.1f)
        {
            index++;
            if(index >= waypoints.Length)
            {
                index = 0;
            }
            
        }
        // Step length is speed times frame time, so a speed of 0 freezes the patrol. waypoints
        // must hold at least one entry, or the indexing throws.
        transform.position = Vector2.MoveTowards(transform.position, waypoints[index].transform.position, Time.deltaTime * enemy_Stats.speed);


        // isFlipped records that the mage is turned 180 degrees about y. It turns once when the
        // player passes to its right and turns back once when the player passes to its left. Equal
        // x changes nothing.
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
        // The cooldown counts down only while it is positive. Once it reaches 0 or below it stays
        // there until the player is in range, so the attack fires on the first frame the player is
        // in the box.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (playerApproached && cooldown <= 0)
        {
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
