/*
 * Projectile that drives itself along its own up axis every physics step. It damages a Player it
 * hits and is destroyed on any collision, or after 5 seconds at the latest.
 */
using UnityEngine;

public class DiamondBullet : MonoBehaviour
{
    [SerializeField] Rigidbody2D rb;
    [HideInInspector]public float BulletVelocity = 15f;
    public float Damage;

    void Start() 
    {
      Destroy(gameObject, 5f);
    }

    void FixedUpdate()
    {
        // Velocity is reset every physics step, so collisions and gravity cannot change the
        // bullet's speed or direction.
        rb.velocity = transform.up * BulletVelocity;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player") {
            other.gameObject.GetComponent<Player>().TakeDamage(Damage);
        }
         Destroy(gameObject);
    }
}
