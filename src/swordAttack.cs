/*
 * When the sword touches an Enemy or Boss trigger, it spawns the hit particle at the sword and
 * starts the parent SwordCoroutine cooldown, which hides the sword for swordCooldown seconds.
 */
using UnityEngine;

public class swordAttack : MonoBehaviour
{
    [SerializeField]
    public float swordCooldown = 1;
    [SerializeField]
    public float SwordDamage;

    [SerializeField]
    public float PlayerAttackDam;

    [SerializeField]
    private ParticleSystem HitEffect;

    void Update()
    {
        // Re-reads the Player-tagged object's attack every frame, so changes to that stat show up
        // at once.
        PlayerAttackDam = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().attack;
    }
    void OnTriggerEnter2D(Collider2D other){
        if(other.CompareTag("Enemy") || other.CompareTag("Boss")){
            Debug.Log("Particle here");
            Instantiate(HitEffect, new Vector2(this.transform.position.x, this.transform.position.y),this.transform.rotation);
            GetComponentInParent<SwordCoroutine>().StartSwordCooldown(swordCooldown);
        }
    }

    
}
