/*
 * Sweep attack for the fusion slime. It fires the "sweep" Animator trigger and switches to the
 * fx-idle animation. idle restores the speed saved at Start and a looping idle animation.
 */
using UnityEngine;
using Spine.Unity;

public class SlimeFusionAttack : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    [SerializeField] Enemy_Stats enemy_Stats;
    float savedSpeed;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        // Saved once, so idle can restore it later.
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
    {
        Sweep();
    }

    void Sweep()
    {
        // Unlike the other attacks, Sweep leaves speed unchanged, so the slime can keep moving
        // while it sweeps.
        animator.SetTrigger("sweep");
        skeletonAnimation.AnimationName = "action/fx-idle";
    }
    void idle()
    {
        // Writes back the speed captured at Start, overwriting any change made since then.
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
    }
}
