/*
 * Inventory bag panel. It creates slot objects as its children, puts each added item into the
 * first empty slot, and shows or hides itself through its CanvasGroup.
 */
using System.Collections.Generic;
using UnityEngine;

public class BagScript : MonoBehaviour
{
    [SerializeField] GameObject slotPrefab;
    List<SlotScript> slots = new List<SlotScript>();
    public CanvasGroup canvasGroup;
     

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }
   
    public void AddSlots(int slotCount)
    {
        for(int i = 0; i < slotCount; i++)
        {
            SlotScript slot = Instantiate(slotPrefab, transform).GetComponent<SlotScript>();
            slots.Add(slot);
        }
    }

    /// <summary>
    /// Scans the slots in creation order. Returns false when every slot is taken or when no slots
    /// were created.
    /// </summary>
    public bool AddItem(Item item)
    {
        foreach(SlotScript slot in slots)
        {
            if (slot.IsEmpty)
            {
                slot.AddItem(item);
                return true;
            }
        }
        return false; 
    }

    public void OpenClose()
    {
        // Any alpha above 0 goes to 0, and 0 goes to 1. Raycast blocking flips alongside it, so if
        // the two start in step, a hidden bag also ignores clicks.
        canvasGroup.alpha = canvasGroup.alpha > 0 ? 0 : 1;
        canvasGroup.blocksRaycasts = canvasGroup.blocksRaycasts == true ? false : true;
    }
}
