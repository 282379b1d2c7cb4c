// The start: loads the menu, presses Start as its button would, and plays a scripted round of the
// level, feeding input and delivering contacts as the engine would; prints one line of state a step.
using System;
using System.Reflection;
using UnityEngine;

UnityEngine.Random.InitState(7);
Scenes.Register();
UnityEngine.SceneManagement.SceneManager.LoadScene(0);
GameObject.Find("Start button").GetComponent<ClickButton>().StartGame();
Engine.Step();
Host.State("Menu: Start pressed, level built");

Host.WalkTo(new Vector2(8f, 3f), 0.2f);
Host.State("Walk: the camera follows");

Host.VisitShop(false);
Host.State("Shop: opened, closed, left; the first wave spawns");

GameObject enemy = GameObject.FindWithTag("Enemy");
Host.WalkTo(enemy.transform.position, 1.5f);
Scenes.Collide(Host.Player, enemy);
Host.State("Hit: the enemy touches the player");

while (enemy) Host.Strike(enemy);
Host.State("Sword: the enemy falls; loot and experience");

Host.VisitShop(false);
Host.ClearWave();
Host.State("Next wave cleared; loot, experience, level-up");

foreach (string loot in new[] { "Apple", "Gem" })
{
    for (GameObject drop = GameObject.FindWithTag(loot); drop; drop = GameObject.FindWithTag(loot))
    {
        Host.WalkTo(drop.transform.position, 0.5f);
        Scenes.Trigger(Host.Player, drop);
        Engine.Step();
    }
}
Host.State("Pickups: apples to the bag, gems counted");

Input.PressKey(KeyCode.Tab);
Engine.Step();
GameObject.Find("Bag(Clone)").transform.GetChild(0).GetComponent<SlotScript>().UseItem();
Engine.Step();
Host.State("Bag: opened with Tab, an apple eaten from its slot");

Host.VisitShop(true);
Host.State("Shop: the great sword bought and picked up; the next wave spawns");

while (!GameObject.FindWithTag("Boss"))
{
    Host.ClearWave();
    Host.VisitShop(false);
    Host.State("Wave cleared; the shop visited again");
}

GameObject boss = GameObject.FindWithTag("Boss");
while (boss) Host.Strike(boss);
Host.State("Boss: fallen; Finish shown, time stopped");

public static class Host
{
    public static GameObject Player => GameObject.FindWithTag("Player");
    public static GameObject Sword => Player.transform.GetChild(0).GetChild(0).GetComponentInChildren<swordAttack>().gameObject;

    // Holds the movement axes toward the target until the player is within reach, then lets go.
    public static void WalkTo(Vector2 target, float reach)
    {
        for (int i = 0; i < 1000 && Vector2.Distance(Player.transform.position, target) > reach; i++)
        {
            Vector2 to = target - (Vector2)Player.transform.position;
            Input.SetAxis("Horizontal", Math.Abs(to.x) > 0.1f ? Math.Sign(to.x) : 0f);
            Input.SetAxis("Vertical", Math.Abs(to.y) > 0.1f ? Math.Sign(to.y) : 0f);
            Engine.Step();
        }
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
        Engine.Step();
    }

    // Walks up to the target, waits out the sword's cooldown and lands one blow.
    public static void Strike(GameObject target)
    {
        WalkTo(target.transform.position, 1.5f);
        while (Player.transform.GetChild(0).GetChild(0).GetComponent<SwordCoroutine>().HandUnswitchable) Engine.Step();
        Scenes.Trigger(Sword, target);
        Engine.Step();
    }

    // Strikes each enemy left until none is.
    public static void ClearWave()
    {
        for (GameObject enemy = GameObject.FindWithTag("Enemy"); enemy; enemy = GameObject.FindWithTag("Enemy"))
        {
            while (enemy) Strike(enemy);
        }
    }

    // Enters the shop circle, buys the shop's sword and picks it up when asked, closes the shop and leaves.
    public static void VisitShop(bool buy)
    {
        GameObject shop = GameObject.Find("Shop circle");
        WalkTo(shop.transform.position, 2.5f);
        Scenes.Trigger(Player, shop);
        Engine.Step(60);
        if (buy)
        {
            GameObject.Find("Buy button").GetComponent<ShopDrop>().SpawnWeapon();
            Engine.Step();
            Scenes.Trigger(Player, GameObject.Find("Great sword(Clone)"));
            Engine.Step();
        }
        GameObject.Find("Close button").GetComponent<ShopCloseButton>().ShopClose();
        WalkTo(shop.transform.position + new Vector3(0f, 4f), 0.2f);
        Scenes.Trigger(Player, shop, "OnTriggerExit2D");
        Engine.Step();
    }

    public static void State(string step)
    {
        Player player = Player?.GetComponent<Player>();
        GameObject gm = GameObject.FindWithTag("GameController");
        GameObject boss = GameObject.FindWithTag("Boss");
        Console.WriteLine($"== {step}\n   player {player?.transform.position} camera {Camera.main.transform.position} health {player?.currentHealth:0.##}/{player?.maxHealth:0.##}" +
            $" level {Field(player, "currentLevel")} attack {player?.attack:0.##} gems {player?.GetComponent<PlayerCollector>().gemCount}" +
            $" kills {gm.GetComponent<GM>().enemyKilled} phase {gm.GetComponent<EnemyGrade>().currentGradePhase}" +
            $" boss {(boss ? boss.GetComponent<Boss>().currentHealth.ToString("0.##") : "-")} Finish shown {((GameObject)Field(gm.GetComponent<GM>(), "nextLvlButton")).activeSelf} timeScale {Time.timeScale}");
    }

    public static object Field(object target, string name) => target?.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
}
