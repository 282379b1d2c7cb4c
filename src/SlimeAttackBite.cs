using UnityEngine;

public class SlimeAttackBite : MonoBehaviour
{
    [SerializeField]
    private float attackDamage = 5f;
    [SerializeField]
    private float attackSpeed = 1f;
    private float cooldown;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }
    }

    void OnCollisionStay2D(Collision2D other) {
        if(other.gameObject.CompareTag("Player") && cooldown <= 0){
            // One bite of attackDamage, then attackSpeed seconds before the next while contact
            // lasts.
            other.gameObject.GetComponent<Player>().UpdateHealth(-attackDamage);
            cooldown = attackSpeed;
        }
    }
}
