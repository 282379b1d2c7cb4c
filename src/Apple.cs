/*
 * Consumable food item. Using it first removes it, then heals the object tagged Player by a flat
 * amount, plus a small share of its max health and a tenth of its missing health.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Apple", menuName = "Items/Food" ,order = 1)]
public class Apple : Item, IUsable
{
    [SerializeField] float healthToAdd;
    public void Use() {
        Remove();
        Player player = GameObject.FindWithTag("Player").GetComponent<Player>();
        // Example: healthToAdd 10, maxHealth 100 and currentHealth 60 give 10 + 0.5 + 4 = 14.5,
        // which goes to UpdateHealth.
        float healthTotal = healthToAdd + (player.maxHealth * 0.005f) + ((player.maxHealth-player.currentHealth) * 0.1f);
        player.UpdateHealth(healthTotal);
        Debug.Log("Add health");
    }
}
