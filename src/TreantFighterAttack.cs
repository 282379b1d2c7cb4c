/*
 * Treant fighter attacks. Each Attack call picks a melee smash or a ranged diamond attack at
 * random, but only while the treant is idling. Both attacks zero speed, play a one-shot clip and
 * fire an Animator trigger. idle restores speed and the looping idle and allows the next attack.
 */
using UnityEngine;
using Spine.Unity;

public class TreantFighterAttack : MonoBehaviour
{
    [SerializeField] GameObject diamond_attack;
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] Enemy_TreantFighter enemy_TreantFighter;
    float savedSpeed;
    /// <summary>
    /// Starts true so the first Attack call is accepted. It is cleared by each attack and set again
    /// only by idle.
    /// </summary>
    bool idling = true;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
   
    {
        // Calls that arrive mid-attack are ignored, so the controller's cooldown can expire
        // without producing a second attack.
        if (idling)
        {
            // The integer range excludes 6, giving 1 to 5. A 1 chooses diamond, so roughly one
            // attack in five is ranged and the rest are smashes.
            int randomNum = Random.Range(1, 6);
            if (randomNum == 1)
            {
                diamond();
            } 
            else
            {
                smash();
            }
        }
    }
    
    void smash()
    {
        idling = false;
        enemy_Stats.speed = 0f;
        skeletonAnimation.loop = false;
        skeletonAnimation.AnimationName = "attack/melee/normal-attack";
        // Clearing the other trigger stops a leftover diamond trigger from also firing after the
        // smash.
        animator.ResetTrigger("diamond");
        animator.SetTrigger("smash");
        
    }

    void diamond()
    {
        idling = false;
        enemy_Stats.speed = 0f;
        skeletonAnimation.loop = false;
        skeletonAnimation.AnimationName = "attack/ranged/cast-multi";
        // Clearing the other trigger stops a leftover smash trigger from also firing after the
        // diamond.
        animator.ResetTrigger("smash");
        animator.SetTrigger("diamond");
        // Spawns at the player's position at this moment, read through the controller's public
        // player field.
        Instantiate(diamond_attack, enemy_TreantFighter.player.transform.position, transform.rotation);
    }
    void idle()
    {
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
        // Re-arms Attack. Until this runs, every Attack call does nothing.
        idling = true;
    }
}
