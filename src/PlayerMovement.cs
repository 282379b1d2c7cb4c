/*
 * Each frame, moves the player from raw axis input by setting the Rigidbody2D velocity, picks the
 * Spine run or idle animation, and mirrors the body when the horizontal direction changes.
 */
using Spine.Unity;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField]
    public float speed = 10f;

    [HeaderAttribute("Player Movement")]
    [SerializeField]
    private Rigidbody2D  rigidBody2D;

    [SerializeField]
    private SkeletonAnimation skeletonAnimation;

    private float current = -1f;

    void Move()
    {
       
        float moveHorizontal = Input.GetAxisRaw("Horizontal");
        float moveVertical = Input.GetAxisRaw("Vertical");

        float moveHorizontalVelocity = moveHorizontal*speed;
        float moveVerticalVelocity = moveVertical*speed;
        // Move the GameObject based on the horizontal input
        rigidBody2D.velocity = new Vector2(moveHorizontalVelocity, moveVerticalVelocity);

        if (moveHorizontal != 0 || moveVertical != 0)
        {
            skeletonAnimation.AnimationName = "action/run";
            // The run animation plays at 3.5x when moving purely vertically and at 2.5x otherwise.
            skeletonAnimation.timeScale = moveHorizontal == 0 ? 3.5f : 2.5f;
        }
        else
        {
            skeletonAnimation.AnimationName = "action/idle/normal";
            skeletonAnimation.timeScale = 1f;
        }

        // current starts at -1, so the first rightward press flips the body once; after that, it
        // flips each time horizontal input changes sign, rotating 180 degrees about y.
        if (moveHorizontal != current && moveHorizontal != 0)
        {
            transform.Rotate(new Vector3(0f, 180f, 0f));
            current = moveHorizontal;
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }
}
