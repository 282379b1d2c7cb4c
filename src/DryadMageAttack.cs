/*
 * Attack half of the dryad mage. Attack spawns the upSpark prefab near the mage. idle restores the
 * speed saved at Start and switches back to a looping idle animation.
 */
using Spine.Unity;
using UnityEngine;

public class DryadMageAttack : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    Animator animator;
    [SerializeField] Enemy_Stats enemy_Stats;
    [SerializeField] GameObject upSpark;
    Vector2 truePosition;
    float savedSpeed;
    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
        // Captured once, so idle can restore it after an attack has set speed to 0.
        savedSpeed = enemy_Stats.speed;
        truePosition = transform.TransformPoint(0f, 0f, 0f);
    }

    public void Attack()
    {
        UpSpark();
    }
    
    void UpSpark()
    {
        // Spawned 2 units right of and 2 units above the mage in world space, whichever way the
        // mage faces, using the prefab's own rotation.
        Instantiate(upSpark, new Vector2(transform.position.x + 2f, transform.position.y + 2f), upSpark.transform.rotation);
    }

    void idle()
    {
        // Restores the speed captured at Start. Any change made to speed since then is
        // overwritten.
        enemy_Stats.speed = savedSpeed;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle/normal";
    }
}
