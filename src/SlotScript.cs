using UnityEngine;
using UnityEngine.UI;

public class SlotScript : MonoBehaviour, IClickable
{
    [SerializeField]
    private Image icon;

    private Item item;

    public bool IsEmpty
    {
        get
        {
            return item == null;
        }
    }

    public Image MyIcon
    {
        get
        {
            return icon;
        }
    }

    // One item a slot.
    public int MyCount
    {
        get
        {
            return IsEmpty ? 0 : 1;
        }
    }

    public void AddItem(Item item)
    {
        this.item = item;
        item.MySlot = this;
        icon.sprite = item.MyIcon;
        icon.color = Color.white;
    }

    public void RemoveItem(Item item)
    {
        this.item = null;
        item.MySlot = null;
        UIManager.MyInstance.UpdateStackSize(this);
    }

    // Called by the slot's button.
    public void UseItem()
    {
        if (item is IUsable)
        {
            (item as IUsable).Use();
        }
    }
}
