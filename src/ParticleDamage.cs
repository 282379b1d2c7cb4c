using UnityEngine;

public class ParticleDamage : MonoBehaviour
{
    private Enemy_Stats enemy_Stats;
    // Start is called before the first frame update
    void Start()
    {
        // Attack comes from an Enemy_Stats on a parent, so this must sit under an enemy.
        enemy_Stats = GetComponentInParent<Enemy_Stats>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnParticleCollision(GameObject other)
    {
        if(other.tag =="Player"){
            other.GetComponent<Player>().ParticleDamage(enemy_Stats.attack);
        }
    }
}
