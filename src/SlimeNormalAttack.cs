/*
 * Goo attack for the normal slime. goosplit halts the slime, fires the "goosplit" Animator trigger
 * and plays a one-shot goo-split clip. GooExplode plays the particle burst, and Idle restores
 * movement and a looping idle.
 */
using UnityEngine;
using Spine.Unity;

public class SlimeNormalAttack : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    [SerializeField] ParticleSystem gooExplode;
    [SerializeField] Enemy_Stats enemy_Stats;
    float savedSpeed;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        // Saved once, so Idle can undo the 0 that goosplit sets.
        savedSpeed = enemy_Stats.speed;
    }

    public void Attack()
    {
        goosplit();
    }
    
    void goosplit()
    {
        // Zero speed is below the controller's 0.5 threshold, so the slime stays put for the whole
        // attack.
        enemy_Stats.speed = 0f;
        animator.SetTrigger("goosplit");
        // A non-looping clip, so it stops after one play until Idle sets a looping animation.
        skeletonAnimation.loop = false;
        skeletonAnimation.AnimationName = "attack/melee/goo-split";
    }

    void Idle()
    {
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
    }

     void GooExplode()
    {
        // Plays the serialized particle system, which must be assigned.
        gooExplode.Play();
    }
}
