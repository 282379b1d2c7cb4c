using UnityEngine;

[System.Serializable]
public class Loot
{
    public string lootName;
    // 1 to 100: the roll of LootBag must be at most this for the loot to drop.
    public int dropChance;
    public Sprite lootSprite;
}
