/*
 * Spins the first child about the z axis every frame at twice rotationSpeed, so 60 gives 120
 * degrees per second.
 */
using UnityEngine;

public class BossHand : MonoBehaviour
{
    public float rotationSpeed = 60.0f;

    [SerializeField]
    private GameObject hand;


    private void Start()
    {
        hand = transform.GetChild(0).gameObject;
    }

    void Update()
    {
        RotateHand();
    }

    void RotateHand()
    {
        hand.transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime * 2);
    }


}
