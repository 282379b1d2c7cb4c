using UnityEngine;

/// <summary>
/// This component has no behaviour, so attaching it changes nothing.
/// </summary>
public class Inventory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
