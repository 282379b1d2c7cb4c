using UnityEngine;

public class PlayerAttackBow : MonoBehaviour
{
    [SerializeField]
    private GameObject arrow;

    // Runs only once PlayerHand enables it on a picked-up bow.
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Instantiate(arrow, transform.position, transform.rotation);
        }
    }
}
