/*
 * Scratch attack for the alpha wolf. scratch stops the wolf, plays a one-shot scratch clip and
 * fires the "scratch" Animator trigger. idle restores the speed saved at Start and a looping idle.
 */
using UnityEngine;
using Spine.Unity;

public class WolfAlphaAttack : MonoBehaviour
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
        // Saved once, so idle can undo the 0 set by scratch.
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
    {
        scratch();
    }
    
    void scratch()
    {
        // Zero is below the controller's 0.05 threshold, so the wolf stops chasing during the
        // scratch.
        enemy_Stats.speed = 0f;
        // A one-shot clip, which plays once until idle sets a looping animation.
        skeletonAnimation.loop = false;
        skeletonAnimation.AnimationName = "attack/melee/scratch-attack";
        animator.SetTrigger("scratch");
    }

    void idle()
    {
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
    }
}
