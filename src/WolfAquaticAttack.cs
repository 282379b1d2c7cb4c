/*
 * Casting attack for the aquatic wolf. cast stops the wolf, plays a one-shot high-cast clip and
 * fires the "spray" Animator trigger. Bullet plays the particle system, and idle restores movement
 * and a looping idle.
 */
using UnityEngine;
using Spine.Unity;

public class WolfAquaticAttack : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    Enemy_WolfAquatic enemy_WolfAquatic;
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] ParticleSystem bullet;
    float savedSpeed;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        enemy_WolfAquatic = GetComponent<Enemy_WolfAquatic>();
        // Saved once, so idle can restore it after cast sets speed to 0.
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
    {
        cast();
    }
    
    void cast()
    {
        // Zero is below the controller's 0.05 threshold, so the wolf stands still while casting.
        enemy_Stats.speed = 0f;
        // A one-shot clip, which plays once until idle sets a looping animation.
        skeletonAnimation.loop = false;
        skeletonAnimation.AnimationName = "defense/high-cast";
        animator.SetTrigger("spray");
    }

    void idle()
    {
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
    }

    void Bullet()
    {
        // Plays the serialized particle system, which must be assigned.
        bullet.Play();
    }
}
