using UnityEngine;

public class SummonBullet : MonoBehaviour
{
    [SerializeField]
    private GameObject bullet =  null;

    [SerializeField]
    private float atkRate;

    private float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        cooldown = atkRate;
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once cooldown drops below zero, so the gap is atkRate plus about one frame;
        // atkRate 0 fires every other frame.
        if(cooldown >= 0){
            cooldown -= Time.deltaTime;
        }else{
            Instantiate(bullet,transform.position,transform.rotation);
            cooldown = atkRate;
        }
    }
}
