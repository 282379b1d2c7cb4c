using System.Collections.Generic;
using UnityEngine;

public class LootBag : MonoBehaviour
{
    public List<Loot> lootList = new List<Loot>();
    public GameObject droppedItemPrefab; // Assign the 2D sprite prefab in the inspector

    private string GetDroppedItem()
    {
        // Range's int upper bound is exclusive, so this rolls 1 to 100; dropChance 100 always
        // qualifies, 0 never does.
        int randomNumber = Random.Range(1, 101); // Random number between 1 and 100
        List<string> possibleItems = new List<string>();

        foreach (Loot item in lootList)
        {
            if (randomNumber <= item.dropChance)
            {
                possibleItems.Add(item.lootName);
            }
        }

        if (possibleItems.Count > 0)
        {
            // All qualifying items share one roll, then one is picked evenly: roll 30 with chances
            // 50 and 20 leaves only the first.
            return possibleItems[Random.Range(0, possibleItems.Count)]; // Return a random item based on drop chance
        }

        return null; // Return null if no item is dropped
    }

    // Function to instantiate the dropped item at the specified coordinates
    public void InstantiateLoot(Vector3 spawnPosition)
    {
        string droppedItemName = GetDroppedItem();
        if (droppedItemName != null)
        {
            GameObject droppedItem = Instantiate(droppedItemPrefab, spawnPosition, Quaternion.identity);
            droppedItem.GetComponent<SpriteRenderer>().sprite = lootList.Find(item => item.lootName == droppedItemName).lootSprite; // Set the sprite of the dropped item
            // The name must exist as a tag in the project.
            droppedItem.tag = droppedItemName;
        }
    }
}
