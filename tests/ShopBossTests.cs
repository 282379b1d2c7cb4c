/*
 * Drives the shop, the enemy waves and the boss on the level at build index 1, which Level loads
 * and steps once. Entering and leaving the Shop circle are sent directly with Trigger, so each
 * test sets the order of opening, closing and waves. The wave phase is read from the EnemyGrade on
 * the GameController. The boss is spawned through GM.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The shop's and the boss's jobs, on the example's level.
public class ShopBossTests : World
{
    static Transform ShopUI => GameObject.Find("UI_Shop").transform;
    static GameObject Shop => GameObject.Find("Shop circle");
    static EnemyGrade Grade => GameObject.FindWithTag("GameController").GetComponent<EnemyGrade>();
    /// <summary>
    /// Children 0 and 2 show when the shop opens, and child 1 is the warning panel.
    /// </summary>
    static (bool, bool, bool) Shown() => (ShopUI.GetChild(0).gameObject.activeSelf, ShopUI.GetChild(1).gameObject.activeSelf, ShopUI.GetChild(2).gameObject.activeSelf);

    [Fact]
    public void ShopOpensOnlyWhenClearedWalksThePlayerInAndLeavingSendsTheFirstWave()
    {
        GameObject player = Level();
        // While an enemy lives, entering the shop shows only the warning, and leaving hides it
        // with the phase still 0. With the enemy gone, entering opens the shop and stops the
        // player. Over 290 frames it walks the player to (-28, 0), and closing restores speed 10.
        GameObject enemy = Spawn("Enemy_WolfAlpha");
        Trigger(player, Shop);
        Assert.Equal((false, true, false), Shown());
        Trigger(player, Shop, "OnTriggerExit2D");
        Assert.Equal((0, false), (Grade.currentGradePhase, ShopUI.GetChild(1).gameObject.activeSelf));
        Object.DestroyImmediate(enemy);
        Trigger(player, Shop);
        Assert.Equal(((true, false, true), 0f), (Shown(), player.GetComponent<PlayerMovement>().speed));
        Engine.Step(290);
        Assert.Equal(new Vector3(-28f, 0f).ToString(), player.transform.position.ToString());
        GameObject.Find("Close button").GetComponent<ShopCloseButton>().ShopClose();
        Assert.Equal((false, false, false), Shown());
        Assert.Equal(10f, player.GetComponent<PlayerMovement>().speed);
        // Leaving the closed shop moves the phase from 0 to 1 and spawns a normal slime.
        Assert.Contains("ArgumentOutOfRangeException", Log(() => Trigger(player, Shop, "OnTriggerExit2D")));
        Assert.Equal((1, "Enemy_SlimeNormal(Clone)"), (Grade.currentGradePhase, GameObject.FindWithTag("Enemy").name));
    }

    [Fact]
    public void WavesSpawnThisAndThePreviousSpawnerAndTheBossSetsThePhaseBack()
    {
        GameObject player = Level();
        // Leaving at phase 3 moves to 4 and spawns a wolf alpha and a fusion slime. Leaving at
        // phase 7 ends at phase 5 with a Boss present.
        Grade.currentGradePhase = 3;
        Trigger(player, Shop);
        Trigger(player, Shop, "OnTriggerExit2D");
        Assert.Equal(4, Grade.currentGradePhase);
        // Both enemies are removed so the shop can open again.
        foreach (string name in new[] { "Enemy_WolfAlpha(Clone)", "Enemy_SlimeFusion(Clone)" }) Object.DestroyImmediate(GameObject.Find(name));
        Assert.Null(GameObject.FindWithTag("Enemy"));
        Grade.currentGradePhase = 7;
        Trigger(player, Shop);
        Trigger(player, Shop, "OnTriggerExit2D");
        Assert.Equal((5, true), (Grade.currentGradePhase, GameObject.FindWithTag("Boss") != null));
    }

    [Fact]
    public void BuyingTakesTheGemsOrWarnsForAQuarterSecond()
    {
        GameObject player = Level();
        Trigger(player, Shop);
        Engine.Step();
        GameObject buy = GameObject.Find("Buy button");
        var message = ShopUI.GetChild(1).GetChild(0).GetComponent<Text>();
        // Buying without gems shows "Not enough gems!" after 10 frames. After 15 frames the usual
        // text is back and the panel is hidden, and no sword is spawned.
        buy.GetComponent<ShopDrop>().SpawnWeapon();
        Engine.Step(10);
        Assert.Equal(("Not enough gems!", true), (message.text, ShopUI.GetChild(1).gameObject.activeSelf));
        Engine.Step(5);
        Assert.Equal(("MUST DEFEAT ALL ENEMIES BEFORE OPENING THE SHOP", false), (message.text, ShopUI.GetChild(1).gameObject.activeSelf));
        Assert.Null(GameObject.Find("Great sword(Clone)"));
        var collector = player.GetComponent<PlayerCollector>();
        // With 3 gems a purchase costs 1, shown as ": 2", and drops the sword at (-28, -0.75,
        // -3.5). RemoveUI takes one more gem, removes the button and leaves Sold.
        collector.gemCount = 3;
        buy.GetComponent<ShopDrop>().SpawnWeapon();
        Assert.Equal((2, ": 2"), (collector.gemCount, GameObject.Find("Gems Text").GetComponent<TMP_Text>().text));
        Assert.Equal(new Vector3(-28f, -0.75f, -3.5f).ToString(), GameObject.Find("Great sword(Clone)").transform.position.ToString());
        buy.GetComponent<DeleteShop>().RemoveUI();
        Assert.Equal((1, true), (collector.gemCount, buy == null));
        Assert.NotNull(GameObject.Find("Sold"));
    }

    [Fact]
    public void TheBossIsAKinematicCopyOfThePlayerWithTheBossParts()
    {
        Level();
        // After one Step the boss is kinematic and has no player scripts. It has one child and
        // carries the boss scripts.
        GameObject boss = GameObject.FindWithTag("GameController").GetComponent<GM>().spawnBoss();
        Assert.Equal(("Boss", "(0, 8, 0)"), (boss.tag, boss.transform.position.ToString()));
        Engine.Step();
        Assert.Equal(RigidbodyType2D.Kinematic, boss.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(new object[] { null, null, null }, new object[] { boss.GetComponent<PlayerHand>(), boss.GetComponent<PlayerMovement>(), boss.GetComponent<Player>() });
        Assert.Equal(1, boss.transform.childCount);
        Assert.DoesNotContain(null, new object[] { boss.GetComponent<Boss>(), boss.GetComponent<BossState>(), boss.GetComponent<BossHand>(), boss.GetComponent<GetBossStatsToPushToSlider>() });
        // The sword, three levels down, is a BossAttack-tagged trigger.
        GameObject sword = boss.transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
        Assert.Equal(("BossAttack", true), (sword.tag, sword.GetComponent<BoxCollider2D>().isTrigger));
        Transform bar = GameObject.Find("BossHealthBar").transform;
        Assert.True(bar.GetChild(0).gameObject.activeSelf && bar.GetChild(1).gameObject.activeSelf && bar.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void TheBossFightsWithThePlayersStatsAndFallsAtZero()
    {
        GameObject player = Level();
        GameObject boss = GameObject.FindWithTag("GameController").GetComponent<GM>().spawnBoss();
        Transform hand = boss.transform.GetChild(0);
        Engine.Step();
        float turned = hand.rotation.eulerAngles.z;
        var stats = boss.GetComponent<Boss>();
        // After one Step the boss has moved down 6.4 times deltaTime from y 8.
        Assert.Equal((12f, 1000f, 1000f), (stats.attack, stats.maxHealth, stats.currentHealth));
        Assert.Equal(8f - 6.4f * Time.deltaTime, boss.transform.position.y, 3);
        Assert.Equal("action/run", boss.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName);
        // The sword takes 3 health. A second hit sent straight after it takes nothing.
        Trigger(Host.Sword, boss);
        Assert.Equal(997f, stats.currentHealth, 3);
        player.GetComponent<Player>().attack = 1f;
        boss.SendMessage("OnTriggerEnter2D", Host.Sword.GetComponent<Collider2D>());
        Assert.Equal(997f, stats.currentHealth, 3);
        Trigger(player, hand.GetChild(0).GetChild(0).gameObject);
        Assert.Equal(84.7f, player.GetComponent<Player>().currentHealth, 3);
        var bar = GameObject.Find("BossHealthBar").GetComponent<Slider>();
        float before = bar.value;
        // Each Step moves the slider a deltaTime fraction of the gap toward 997 and turns the hand
        // 2.4 degrees.
        Engine.Step();
        Assert.Equal((1000f, before + (997f - before) * Time.deltaTime), (bar.maxValue, bar.value));
        Assert.Equal(turned + 2.4f, hand.rotation.eulerAngles.z, 2);
        // At zero health the next Step removes the boss, adds a Finish object and sets timeScale
        // to 0.
        stats.currentHealth = 0f;
        Engine.Step();
        Assert.Equal((true, true, 0f), (boss == null, GameObject.FindWithTag("Finish") != null, Time.timeScale));
    }

    [Fact]
    public void BossStateDiesAtZeroCountsTheKillAndGivesExperience()
    {
        Level();
        GameObject boss = Obj("Boss state");
        Add<LootBag>(boss);
        var state = Add<BossState>(boss);
        Engine.Step();
        // 4 damage does not kill, the next 1 logs the kill, and after a Step the experience bar
        // reads 20.
        state.TakeDamage(4f);
        Assert.Contains("Enemies Killed: 1", Log(() => state.TakeDamage(1f)));
        Engine.Step();
        Assert.True(boss == null);
        Assert.Equal(20f, GameObject.Find("ExpBar").GetComponent<Slider>().value);
    }
}
