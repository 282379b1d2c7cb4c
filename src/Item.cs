using UnityEngine;

/// <summary>
/// An item of the bag: its icon is shown by the slot it sits in.
/// </summary>
public class Item : ScriptableObject
{
    [SerializeField]
    private Sprite icon;

    private SlotScript slot;

    public Sprite MyIcon
    {
        get
        {
            return icon;
        }
    }

    public SlotScript MySlot
    {
        get
        {
            return slot;
        }
        set
        {
            slot = value;
        }
    }

    // Takes the item out of its slot; an item in no slot stays as it is.
    public void Remove()
    {
        if (MySlot != null)
        {
            MySlot.RemoveItem(this);
        }
    }
}
