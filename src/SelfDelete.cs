/*
 * Helpers that destroy either this GameObject or a serialized parent object.
 */
using UnityEngine;

public class SelfDelete : MonoBehaviour
{
    [SerializeField] GameObject parent;

    public void delete()
    {
        Destroy(gameObject);
    }
    public void deleteParent(){
        // parent must be assigned, or this call fails.
        Destroy(parent.gameObject);
    }
}
