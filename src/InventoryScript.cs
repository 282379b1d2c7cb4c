/*
 * Inventory singleton. MyInstance finds the scene's InventoryScript on first access. Awake builds
 * the starting bag from the first item asset.
 */
using TMPro;
using UnityEngine;

public class InventoryScript : MonoBehaviour
{
    static InventoryScript instance;

    [SerializeField] public Item[] items;

    public static InventoryScript MyInstance
    {
        get
        {
            // A lazy lookup: the first access searches the scene, and later accesses reuse the
            // cached reference.
            if (instance == null)
            {
                instance = FindFirstObjectByType<InventoryScript>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        // items[0] must be a Bag, or the cast throws. Instantiate makes a copy, so Initialize and
        // Use change the copy rather than the asset.
        Bag bag = (Bag)Instantiate(items[0]);
        // Initialize must come before Use, because Use creates exactly this many slots, 30 here.
        bag.Initialize(30);
        bag.Use();
    }

}
