/*
 * Checks the player's movement, camera, weapons, damage, experience and inventory on the level
 * that Level() builds, where Level() returns the spawned player. Input axes, keys and the mouse
 * are set before each Engine.Step, and contacts are fired with Trigger and Collide. Hand reaches
 * the player's first child, whose child 0 is the sword slot and child 1 the bow slot. Stats start
 * at the values the stats panel shows: 100 health and 10 attack, defence and speed.
 */
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The player's jobs, on the example's level.
public class PlayerTests : World
{
    static GameObject Hand => Host.Player.transform.GetChild(0).gameObject;

    [Fact]
    public void SpawnerPutsThePlayerAtItsPosition()
    {
        GameObject player = Level();
        // The player must be a clone made by Instantiate, placed at the spawner's position, with
        // the spawner's flag set.
        Assert.Equal("Player(Clone)", player.name);
        Assert.True(GameObject.Find("Player spawner").GetComponent<SpawnerPlayerScript>().playerSpawned);
        Assert.Equal(GameObject.Find("Player spawner").transform.position.ToString(), player.transform.position.ToString());
    }

    [Fact]
    public void AxesMoveThePlayerAnimateAndTurnOnEachHorizontalChange()
    {
        GameObject player = Level();
        var skeleton = player.GetComponent<SkeletonAnimation>();
        // Full right input for two steps must move x to 0.2 and play the run animation at time
        // scale 2.5 with Facing -1. Reversing the input must flip Facing to 1 within one step.
        Input.SetAxis("Horizontal", 1f);
        Engine.Step(2);
        Assert.Equal(0.2f, player.transform.position.x, 3);
        Assert.Equal(("action/run", 2.5f), (skeleton.AnimationName, skeleton.timeScale));
        Assert.Equal(-1f, Facing(player), 3);
        Input.SetAxis("Horizontal", -1f);
        Engine.Step();
        Assert.Equal(1f, Facing(player), 3);
        Input.SetAxis("Horizontal", 0f);
        // Vertical input alone must set velocity to (0, 10), raise the run's time scale to 3.5 and
        // keep the last facing. With no input at all, idle plays at time scale 1.
        Input.SetAxis("Vertical", 1f);
        Engine.Step();
        Assert.Equal(new Vector2(0f, 10f), player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(("action/run", 3.5f), (skeleton.AnimationName, skeleton.timeScale));
        Assert.Equal(1f, Facing(player), 3);
        Input.SetAxis("Vertical", 0f);
        Engine.Step();
        Assert.Equal(("action/idle/normal", 1f), (skeleton.AnimationName, skeleton.timeScale));
    }

    [Fact]
    public void CameraFollowsInsideItsBoundsAndHoldsOutside()
    {
        GameObject player = Level();
        Transform camera = Camera.main.transform;
        // With the player at x 30, the camera's x must stop at 0. With the player at (-26, -30),
        // the camera must follow x to -26 while y stays at 5 and z at -10.
        player.transform.position = new Vector3(30f, 5f);
        Engine.Step();
        Assert.Equal(new Vector3(0f, 5f, -10f).ToString(), camera.position.ToString());
        player.transform.position = new Vector3(-26f, -30f);
        Engine.Step();
        Assert.Equal(new Vector3(-26f, 5f, -10f).ToString(), camera.position.ToString());
    }

    [Fact]
    public void HandAimsAtTheMouseAndKeysSwitchWeaponsUnlessTheSwordCoolsDown()
    {
        Level();
        // The mouse at (580, 370) must turn the hand to 225° about z.
        Input.mousePosition = new Vector3(580f, 370f);
        Engine.Step();
        Assert.Equal(225f, Hand.transform.rotation.eulerAngles.z, 2);
        // Key 2 shows the bow slot and hides the sword slot, and key 1 reverses this. During a
        // sword cooldown, key 2 must leave the bow hidden.
        Input.PressKey("2");
        Engine.Step();
        Assert.Equal((false, true), (Hand.transform.GetChild(0).gameObject.activeSelf, Hand.transform.GetChild(1).gameObject.activeSelf));
        Input.PressKey("1");
        Engine.Step();
        Assert.Equal((true, false), (Hand.transform.GetChild(0).gameObject.activeSelf, Hand.transform.GetChild(1).gameObject.activeSelf));
        Hand.transform.GetChild(0).GetComponent<SwordCoroutine>().StartSwordCooldown(1f);
        Input.PressKey("2");
        Engine.Step();
        Assert.False(Hand.transform.GetChild(1).gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a graded pickup with a trigger collider, fires the player's trigger on it and runs
    /// one step. It returns the pickup so the caller can see whether it was kept or destroyed. A
    /// bow's PlayerAttackBow starts disabled, so a test can tell that taking the bow enables it.
    /// </summary>
    static GameObject Pickup(string tag, int grade)
    {
        GameObject item = Obj("Pickup", null, tag, 3f, 3f);
        Add<ItemGrade>(item, "grade", grade);
        Add<BoxCollider2D>(item, "isTrigger", true);
        if (tag == "itemBow") Add<PlayerAttackBow>(item, "arrow", Prefab("Arrow")).enabled = false;
        Trigger(Host.Player, item);
        Engine.Step();
        return item;
    }

    [Fact]
    public void OnlyAStrictlyHigherGradeReplacesTheHeldWeapon()
    {
        Level();
        GameObject bow = Pickup("itemBow", 2);
        Transform bowSlot = Hand.transform.GetChild(1);
        Assert.Equal(1, bowSlot.childCount);
        Assert.Same(bowSlot, bow.transform.parent);
        Assert.True(bow.GetComponent<PlayerAttackBow>().enabled);
        // A second grade 2 bow is not strictly higher and a grade 1 sword is lower, so both must
        // be destroyed, and the sword slot keeps its Sword.
        Assert.True(Pickup("itemBow", 2) == null);
        Assert.True(Pickup("itemSword", 1) == null);
        Assert.Equal("Sword", Hand.transform.GetChild(0).GetChild(0).name);
    }

    [Fact]
    public void HeldBowShootsAnArrowOnLeftClick()
    {
        Level();
        GameObject bow = Pickup("itemBow", 2);
        Input.PressKey("2");
        Input.mousePosition = new Vector3(580f, 370f);
        Engine.Step();
        Input.PressMouseButton(0);
        Engine.Step();
        // After switching to the bow and aiming, a left click must spawn an arrow at the bow's
        // position with the hand's z angle, to two decimals.
        Transform arrow = GameObject.Find("Arrow(Clone)").transform;
        Assert.Equal(bow.transform.position.ToString(), arrow.position.ToString());
        Assert.Equal(Hand.transform.rotation.eulerAngles.z, arrow.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void SwordStrikeSpawnsTheHitEffectAndHidesTheSwordForItsCooldown()
    {
        Level();
        GameObject sword = Host.Sword;
        Trigger(sword, Spawn("Enemy_WolfAlpha"));
        // The strike must spawn the hit effect. The sword must be hidden 45 steps later and back
        // by 55 steps, with hand switching allowed again.
        Assert.NotNull(GameObject.Find("Hit effect(Clone)"));
        Engine.Step(45);
        Assert.False(sword.activeSelf);
        Engine.Step(10);
        Assert.True(sword.activeSelf);
        Assert.False(sword.transform.parent.GetComponent<SwordCoroutine>().HandUnswitchable);
    }

    [Fact]
    public void EnemyAttackHitsLessDefenceAndTheBarFollows()
    {
        GameObject player = Level();
        GameObject enemy = Spawn("Enemy_WolfAlpha");
        enemy.GetComponent<Enemy_Stats>().attack = 20f;
        // With defence 10, a 20 attack must take 18 from 100, leaving 82, and put the damage
        // effect on the player as its third child. At defence 150 the same hit must take nothing
        // and must not heal.
        Trigger(player, enemy.transform.GetChild(0).gameObject);
        Assert.Equal(82f, player.GetComponent<Player>().currentHealth, 3);
        Assert.Equal("Damage effect(Clone)", player.transform.GetChild(2).name);
        player.GetComponent<Player>().defence = 150f;
        Trigger(player, enemy.transform.GetChild(0).gameObject);
        Assert.Equal(82f, player.GetComponent<Player>().currentHealth, 3);
        var bar = player.transform.GetChild(1).GetChild(0).GetComponent<Slider>();
        float before = bar.value;
        Engine.Step();
        // The health bar on the player's second child eases toward health: one step moves it
        // deltaTime of the way from its old value to 82.
        Assert.Equal(before + (82f - before) * Time.deltaTime, bar.value, 3);
    }

    [Fact]
    public void EveryOtherDamageSourceAlsoAppliesDefence()
    {
        var player = Level().GetComponent<Player>();
        // With defence 10, body contact must take 4.5 (100 to 95.5), the aquatic wolf's particles
        // another 4.5 (to 91), and a diamond 9 (to 82). The diamond must be destroyed after one
        // step.
        Collide(Host.Player, Spawn("Enemy_WolfAlpha"));
        Assert.Equal(95.5f, player.currentHealth, 3);
        GameObject wolf = Spawn("Enemy_WolfAquatic");
        wolf.transform.GetChild(1).gameObject.SendMessage("OnParticleCollision", Host.Player);
        Assert.Equal(91f, player.currentHealth, 3);
        GameObject diamond = Object.Instantiate((GameObject)Host.Field(Spawn("Enemy_TreantFighter").GetComponent<TreantFighterAttack>(), "diamond_attack"));
        Collide(diamond, Host.Player);
        Assert.Equal(82f, player.currentHealth, 3);
        Engine.Step();
        Assert.True(diamond == null);
    }

    [Fact]
    public void HealthBelowZeroEndsTheGameButZeroDoesNot()
    {
        var player = Level().GetComponent<Player>();
        // Health of exactly 0 must keep the player. Only a value below 0 removes the player and
        // shows the game-over screen's first child. Assert.Null tests the reference, so
        // Host.Player must give a real null here, not a destroyed object.
        player.currentHealth = 0f;
        Engine.Step();
        Assert.NotNull(Host.Player);
        player.currentHealth = -1f;
        Engine.Step();
        Assert.Null(Host.Player);
        Assert.True(GameObject.Find("GameOverScreen").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ExperienceFillsTheBarAndLevelsUpByTenPercent()
    {
        var player = Level().GetComponent<Player>();
        var bar = GameObject.Find("ExpBar").GetComponent<Slider>();
        // Adding 50 experience must fill the bar to 50 of 100 at level 1. Adding 50 more must
        // level up, raising attack, defence and max health by 10% (10 to 11, 100 to 110). It must
        // also set health to the new max even from 105, reset the bar to 0 of 200, and update the
        // level and HP texts.
        ExperienceManager.Instance.AddExperience(50f);
        Assert.Equal((50f, 100f, "Level 1"), (bar.value, bar.maxValue, GameObject.Find("LevelText").GetComponent<TMP_Text>().text));
        player.currentHealth = 105f;
        ExperienceManager.Instance.AddExperience(50f);
        Assert.Equal((11f, 11f, 110f, 110f), (player.attack, player.defence, player.maxHealth, player.currentHealth));
        Assert.Equal((0f, 200f, "Level 2"), (bar.value, bar.maxValue, GameObject.Find("LevelText").GetComponent<TMP_Text>().text));
        Assert.Equal("110 / 110", GameObject.Find("HP").GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void TheStartingBagHasThirtySlotsAndFillsTheFirstEmpty()
    {
        Level();
        // The inventory's first child must be a 30-slot bag. Each added apple, its own Instantiate
        // copy of the asset, takes the first empty slot, and a 31st add must fail.
        Transform bag = GameObject.Find("Inventory").transform.GetChild(0);
        Assert.Equal(("Bag(Clone)", 30), (bag.name, bag.childCount));
        var bagScript = bag.GetComponent<BagScript>();
        Item apple = InventoryScript.MyInstance.items[1];
        Assert.True(bagScript.AddItem(Object.Instantiate(apple)));
        Assert.False(bag.GetChild(0).GetComponent<SlotScript>().IsEmpty);
        Assert.True(bag.GetChild(1).GetComponent<SlotScript>().IsEmpty);
        for (int i = 1; i < 30; i++) bagScript.AddItem(Object.Instantiate(apple));
        Assert.False(bagScript.AddItem(Object.Instantiate(apple)));
    }

    [Fact]
    public void PickupsAreCountedAndApplesGoToTheBag()
    {
        GameObject player = Level();
        // Touching an apple and a gem must count one of each and remove the apple from the scene
        // after a step. The gem text must read ": 1", and the apple must land in the first slot
        // with count 1 and an opaque icon.
        foreach (string tag in new[] { "Apple", "Gem" }) Trigger(player, Add<BoxCollider2D>(Obj(tag, null, tag)).gameObject);
        Engine.Step();
        Assert.Null(GameObject.FindWithTag("Apple"));
        var collector = player.GetComponent<PlayerCollector>();
        Assert.Equal((1, 1, ": 1"), (collector.appleCount, collector.gemCount, GameObject.Find("Gems Text").GetComponent<TMP_Text>().text));
        var slot = GameObject.Find("Bag(Clone)").transform.GetChild(0).GetComponent<SlotScript>();
        Assert.Equal((1, 1f), (slot.MyCount, slot.MyIcon.color.a));
    }

    [Fact]
    public void AnAppleEatenFromItsSlotHealsAndEmptiesIt()
    {
        var player = Level().GetComponent<Player>();
        GameObject.Find("Bag(Clone)").GetComponent<BagScript>().AddItem(Object.Instantiate(InventoryScript.MyInstance.items[1]));
        var slot = GameObject.Find("Bag(Clone)").transform.GetChild(0).GetComponent<SlotScript>();
        // Using the slot's apple at 40 health must heal to 66.5, a gain of 26.5, and leave the
        // slot empty with a transparent icon.
        player.currentHealth = 40f;
        slot.UseItem();
        Assert.Equal(66.5f, player.currentHealth, 3);
        Assert.Equal((true, 0f), (slot.IsEmpty, slot.MyIcon.color.a));
    }

    [Fact]
    public void TabTogglesTheBagAndEscapeTheRefreshedStats()
    {
        Level();
        var bag = GameObject.Find("Bag(Clone)").GetComponent<CanvasGroup>();
        var stats = GameObject.Find("Stats panel").GetComponent<CanvasGroup>();
        // Tab must show the bag. Escape must hide it and show the stats panel with texts refreshed
        // from the current 90 health. Tab again must show the bag and hide the stats panel.
        Input.PressKey(KeyCode.Tab);
        Engine.Step();
        Assert.Equal((1f, true), (bag.alpha, bag.blocksRaycasts));
        Host.Player.GetComponent<Player>().currentHealth = 90f;
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal((0f, false, 1f, true), (bag.alpha, bag.blocksRaycasts, stats.alpha, stats.blocksRaycasts));
        Assert.Equal(new[] { "90 / 100", "10", "10", "10" }, System.Array.ConvertAll(new[] { "HP", "ATK", "DEF", "SPD" }, n => GameObject.Find(n).GetComponent<TMP_Text>().text));
        Input.PressKey(KeyCode.Tab);
        Engine.Step();
        Assert.Equal((1f, 0f), (bag.alpha, stats.alpha));
    }
}
