using UnityEngine;

public class SlimeAttackBite : MonoBehaviour
{
    [SerializeField]
    private float attackDamage = 5f;
    [SerializeField]
    private float attackSpeed = 1f;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionStay2D(Collision2D other) {
        if(other.gameObject.CompareTag("Player")){
            // Applies attackDamage every physics step while touching, so damage grows with contact
            // time.
            other.gameObject.GetComponent<Player>().UpdateHealth(-attackDamage);
        }
    }
}
