// The host's part: the game's scenes built in code, as the engine would load them from its scene
// files, and the contacts that the engine's physics would deliver. Art is a blank placeholder.
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, () => Add<ClickButton>(Obj("Start button")));
        Engine.Register(1, Level);
        Engine.Register(2, () => Add<intructionplay>(Obj("Play button")));
    }

    public static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0f, float y = 0f, bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.position = new Vector3(x, y);
        gameObject.SetActive(active);
        return gameObject;
    }

    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        Engine.Prefab(prefab);
        return prefab;
    }

    // Adds a component and sets its serialized fields as the inspector does: name, value, name, value...
    public static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new() => Set(gameObject.AddComponent<T>(), fields);

    static T Set<T>(T target, object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) Engine.Set(target, (string)fields[i], fields[i + 1]);
        return target;
    }

    public static GameObject Text(string name, GameObject parent = null, string text = "")
    {
        GameObject gameObject = Obj(name, parent);
        Add<TextMeshProUGUI>(gameObject, "text", text);
        return gameObject;
    }

    public static void Level()
    {
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Add<Camera>(camera);
        Add<CameraMovement>(camera);

        GameObject gm = Obj("GM", null, "GameController", 0f, 8f);
        Add<GM>(gm, "enemyGrade", Add<EnemyGrade>(gm));
        Add<ExperienceManager>(gm);
        Add<AudioSource>(gm);

        Add<SpawnerPlayerScript>(Obj("Player spawner"), "playerPrefabs", new List<GameObject> { PlayerPrefab() });

        Obj("Game over panel", Obj("GameOverScreen", null, "GameOverScreen"), active: false);
        Add<Slider>(Obj("ExpBar", null, "ExpBar"));
        Text("LevelText").tag = "LevelText";
        Obj("Finish", null, "Finish");
        GameObject bossBar = Obj("BossHealthBar", null, "BossHealthBar");
        Add<Slider>(bossBar);
        foreach (string part in new[] { "Background", "Fill", "Boss name" }) Obj(part, bossBar, active: false);
        Text("Gems Text", null, ": 0");

        GameObject slot = Prefab("Slot");
        Add<SlotScript>(slot, "icon", Add<Image>(slot, "color", new Color(0f, 0f, 0f, 0f)));
        GameObject bagUI = Prefab("Bag");
        Add<CanvasGroup>(bagUI, "alpha", 0f, "blocksRaycasts", false);
        Add<BagScript>(bagUI, "slotPrefab", slot);
        Bag bag = Asset<Bag>("Bag", "bagPrefab", bagUI);
        Apple apple = Asset<Apple>("Apple", "healthToAdd", 20f, "icon", new Sprite { name = "Apple" });
        GameObject inventory = Obj("Inventory");
        Add<InventoryScript>(inventory, "items", new Item[] { bag, apple });
        Add<UIManager>(inventory);

        GameObject stats = Obj("Stats panel");
        Add<CanvasGroup>(stats, "alpha", 0f, "blocksRaycasts", false);
        Add<StatScript>(stats);
        Add<openInventory>(Obj("openInventory"), "InventoryObj", inventory, "StatisticObj", stats,
            "HP", Text("HP"), "ATK", Text("ATK"), "DEF", Text("DEF"), "SPD", Text("SPD"));

        GameObject shopUI = Obj("UI_Shop");
        Add<UI_Shop>(shopUI);
        GameObject panel = Obj("Shop panel", shopUI, active: false);
        GameObject message = Obj("Message", Obj("Message box", shopUI, active: false));
        Add<Text>(message, "text", "MUST DEFEAT ALL ENEMIES BEFORE OPENING THE SHOP");
        GameObject close = Obj("Close button", shopUI, active: false);
        GameObject card = Obj("Great sword card", panel);
        GameObject buy = Obj("Buy button", card);
        Obj("Sold", card, active: false);
        Add<ShopDrop>(buy, "weaponSpawner", Weapon("Great sword", "itemSword", 2, 150f), "priceText", Text("Price", card, "1"), "messageBox", message);
        Add<DeleteShop>(buy, "parent", card);

        GameObject shop = Obj("Shop circle", null, "Untagged", -28f, 0f);
        Add<BoxCollider2D>(shop, "isTrigger", true);
        var spawners = new List<GameObject>();
        GameObject[] enemies = { Enemy<Enemy_SlimeNormal, SlimeNormalAttack>("Enemy_SlimeNormal"), Enemy<Enemy_SlimeAttack, SlimeAttackAttack>("Enemy_SlimeAttack"),
            Enemy<Enemy_SlimeFusion, SlimeFusionAttack>("Enemy_SlimeFusion"), Enemy<Enemy_WolfAlpha, WolfAlphaAttack>("Enemy_WolfAlpha"),
            Enemy<Enemy_WolfAquatic, WolfAquaticAttack>("Enemy_WolfAquatic"), Enemy<Enemy_TreantFighter, TreantFighterAttack>("Enemy_TreantFighter"),
            Enemy<Enemy_DryadMage, DryadMageAttack>("Enemy_DryadMage") };
        for (int i = 0; i < enemies.Length; i++)
        {
            GameObject spawner = Obj(enemies[i].name + " spawner", shop, "Untagged", -16f + 4f * i, 6f);
            Add<spawnerEnemyScript>(spawner, "enemyPrefabs", enemies[i]);
            spawners.Add(spawner);
        }
        Add<shopOpenClose>(shop, "gm", gm, "thePoint", Obj("thePoint", shop, "Untagged", -28f, 0f), "enemySpawners", spawners);
        Add<ShopCloseButton>(close, "shopCircle", shop);
    }

    static T Asset<T>(string name, params object[] fields) where T : ScriptableObject, new()
    {
        T asset = Set(ScriptableObject.CreateInstance<T>(), fields);
        asset.name = name;
        return asset;
    }

    static GameObject PlayerPrefab()
    {
        GameObject player = Prefab("Player", "Player");
        GameObject hand = Obj("Hand", player);
        GameObject swordSlot = Obj("Sword slot", hand);
        Add<SwordCoroutine>(swordSlot);
        Weapon("Sword", "itemSword", 1, 5f).transform.SetParent(swordSlot.transform);
        Weapon("Bow", "itemBow", 1, 0f).transform.SetParent(Obj("Bow slot", hand, active: false).transform);
        Add<Slider>(Obj("Health bar", Obj("Health canvas", player)));
        var body = Add<Rigidbody2D>(player);
        var skeleton = Add<SkeletonAnimation>(player);
        Add<Player>(player, "takeDamageFx", Add<ParticleSystem>(Prefab("Damage effect")), "maxExperience", 100f, "currentLevel", 1f);
        Add<PlayerMovement>(player, "rigidBody2D", body, "skeletonAnimation", skeleton);
        Add<PlayerHand>(player, "hand", hand);
        Add<PlayerCollector>(player);
        Add<SortingGroup>(player);
        Add<BoxCollider2D>(player);
        return player;
    }

    // A weapon prefab: the sword strikes, the bow's attack waits until PlayerHand enables it.
    static GameObject Weapon(string name, string tag, int grade, float damage)
    {
        GameObject weapon = Prefab(name, tag);
        Add<ItemGrade>(weapon, "grade", grade);
        Add<BoxCollider2D>(weapon, "isTrigger", true);
        if (tag == "itemSword") Add<swordAttack>(weapon, "SwordDamage", damage, "HitEffect", Add<ParticleSystem>(Prefab("Hit effect")));
        else Add<PlayerAttackBow>(weapon, "arrow", Prefab("Arrow")).enabled = false;
        return weapon;
    }

    static GameObject Enemy<TMove, TAttack>(string name) where TMove : Component, new() where TAttack : Component, new()
    {
        GameObject enemy = Prefab(name, "Enemy");
        Add<SkeletonAnimation>(enemy);
        Add<Animator>(enemy);
        Add<BoxCollider2D>(enemy);
        Add<BoxCollider2D>(Obj("Hitbox", enemy, "EnemyAttack"), "isTrigger", true);
        GameObject drop = Prefab("Drop");
        Add<SpriteRenderer>(drop);
        Add<BoxCollider2D>(drop, "isTrigger", true);
        var loot = new List<Loot>
        {
            new Loot { lootName = "Apple", dropChance = 100, lootSprite = new Sprite { name = "Apple" } },
            new Loot { lootName = "Gem", dropChance = 100, lootSprite = new Sprite { name = "Gem" } },
        };
        var stats = Add<Enemy_Stats>(enemy, "health", 30f, "attack", 5f, "speed", 2f, "attackRange", 2f, "attackRate", 2f, "expAmount", 50f, "EnemyDeadPrefab", Prefab("Dead effect"));
        Add<LootBag>(enemy, "lootList", loot, "droppedItemPrefab", drop);
        TAttack attack = Add<TAttack>(enemy, "enemy_Stats", stats);
        TMove move = Add<TMove>(enemy, "enemy_Stats", stats, "enemyAttack", attack);
        if (attack is SlimeNormalAttack) Engine.Set(attack, "gooExplode", Add<ParticleSystem>(Obj("Goo", enemy)));
        if (attack is WolfAquaticAttack)
        {
            GameObject spray = Obj("Spray", enemy);
            Engine.Set(attack, "bullet", Add<ParticleSystem>(spray));
            Add<ParticleDamage>(spray);
        }
        if (attack is TreantFighterAttack)
        {
            GameObject diamond = Prefab("Diamond");
            Add<BoxCollider2D>(diamond);
            Add<DiamondBullet>(diamond, "rb", Add<Rigidbody2D>(diamond), "Damage", 10f);
            Engine.Set(attack, "diamond_attack", diamond);
            Engine.Set(attack, "enemy_TreantFighter", move);
        }
        if (attack is DryadMageAttack)
        {
            Engine.Set(attack, "upSpark", Prefab("Up spark"));
            Engine.Set(move, "waypoints", new[] { Obj("Waypoint A", null, "Untagged", 6f, 10f), Obj("Waypoint B", null, "Untagged", 14f, 10f) });
        }
        return enemy;
    }

    // Contacts as the engine's physics reports them: each side hears of the other's collider.
    public static void Trigger(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
    {
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    public static void Collide(GameObject a, GameObject b, string message = "OnCollisionEnter2D")
    {
        a.SendMessage(message, new Collision2D(b));
        b.SendMessage(message, new Collision2D(a));
    }
}
