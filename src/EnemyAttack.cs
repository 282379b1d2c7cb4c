/*
 * Caches the Spine skeleton animation and the Animator in Start. Attack maps a number to one of
 * three attack methods, and Idle loops the idle animation.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class EnemyAttack : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        animator = GetComponent<Animator>();
    }


    void Update()
    {

    }

    private void Attack()
    {
        int random = 1;

        // Values 1 to 3 go to Attack_2, 4 and 5 go to Attack_3, and any other value goes to
        // Attack_1.
        switch (random)
        {
            case 1:
            case 2:
            case 3:
                Attack_2();
                break;
            case 4:
            case 5:
                Attack_3();
                break;
            default:
                Attack_1();
                break;
        }
    }

    private void Attack_1()
    {
    }

    private void Attack_2()
    {
    }

    private void Attack_3()
    {
    }

    private void Idle()
    {
        // Loop is turned on so the idle clip keeps repeating instead of stopping on its last
        // frame.
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "action/idle";
    }
}
