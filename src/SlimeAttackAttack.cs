/*
 * Melee attack for the attack slime. pluck stops it by zeroing speed, plays a one-shot attack and
 * fires the "pluck" Animator trigger. Idle restores the speed saved at Start and a looping idle
 * animation.
 */
using UnityEngine;
using Spine.Unity;

public class SlimeAttackAttack : MonoBehaviour
{
    [SerializeField] Enemy_Stats enemy_Stats;
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    float savedSpeed;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        // Saved once, so Idle can undo the 0 that pluck sets.
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
    {
        pluck();
    }
    
    void pluck()
    {
        // Zeroing speed stops movement, because the slime controller only moves with a speed of at
        // least 0.5.
        enemy_Stats.speed = 0f;
        // A non-looping clip, so the attack plays once until Idle sets a looping animation again.
        skeletonAnimation.loop = false;
        animator.SetTrigger("pluck");
        skeletonAnimation.AnimationName = "attack/melee/normal-attack-01";
    }

    void Idle()
    {
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle";
    }
}
