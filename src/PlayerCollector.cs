/*
 * Picks up apples and gems on trigger contact. Each pickup destroys the touched object and raises
 * its counter. Apples also put a new copy of the inventory's second item into the bag, and gems
 * refresh the gem text.
 */
using TMPro;
using UnityEngine;

public class PlayerCollector : MonoBehaviour
{
    [SerializeField]
    private InventoryScript inventoryScript;
    [SerializeField]
    private BagScript bagScript;
    private TextMeshProUGUI gemsText;
    public int appleCount;
    public int gemCount;

    private void Awake()
    {
        inventoryScript = FindFirstObjectByType<InventoryScript>();
        bagScript = FindFirstObjectByType<BagScript>();
        gemsText = GameObject.Find("Gems Text").GetComponent<TextMeshProUGUI>();
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Apple"))
        {
            Destroy(other.gameObject);
            appleCount++;
            // The cast requires items[1] to be an Apple. The bag receives a fresh instance, not
            // the stored item itself.
            Apple newApple = (Apple)Instantiate(inventoryScript.items[1]);
            bagScript.AddItem(newApple);
        }

        if (other.gameObject.CompareTag("Gem"))
        {
            Destroy(other.gameObject);
            gemCount++;
            UpdateGem();
        }
    }

    public void UpdateGem()
    {
        gemsText.text = ": " + gemCount.ToString();
    }

}
