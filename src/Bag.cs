/*
 * Bag item. When used, it leaves the item list and builds a BagScript panel under the inventory,
 * with as many slots as Initialize set.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Bag", menuName = "Items/Bag" ,order = 1)]
public class Bag : Item, IUsable
{
     public BagScript MyBagScript { get; set; }
    [SerializeField] GameObject bagPrefab;
    int slots;

    public int Slots
    {
        get
        {
            return slots;
        }
    }

    /// <summary>
    /// Must be called before Use. If it isn't, slots stays 0 and the new panel gets no slots.
    /// </summary>
    public void Initialize(int slots)
    {
        this.slots = slots;
    }

    public void Use()
    {
        Remove();
        // The panel is parented to the inventory singleton's transform, so an InventoryScript must
        // be findable when Use runs.
        MyBagScript = Instantiate(bagPrefab, InventoryScript.MyInstance.transform).GetComponent<BagScript>();

        MyBagScript.AddSlots(slots);
    }
}
