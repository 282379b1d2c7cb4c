/*
 * Drives enemy behaviour on the level that Level() builds, with Engine.Step advancing frames.
 * SendMessage calls take the place of trigger contacts and animation events. Private state is read
 * through Host.Field, and spawned objects are found by the "(Clone)" names that Instantiate gives
 * them. Positions are compared through ToString, which rounds to two decimals, so tiny float
 * differences don't fail a test. A destroyed object is checked with ==, which Object's operator
 * makes equal to null.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The enemies' jobs, on the example's level.
public class EnemyTests : World
{
    /// <summary>
    /// Two hits from the player's sword collider are delivered as trigger messages. The first must
    /// leave 15 health, with no drop and no experience. The second must kill, creating the drop and
    /// raising the experience bar to 50.
    /// </summary>
    [Fact]
    public void SwordHitsTakeSwordPlusAttackAndOnlyTheKillAtZeroGivesLootAndExperience()
    {
        Level();
        GameObject enemy = Spawn("Enemy_WolfAlpha");
        var sword = Host.Sword.GetComponent<Collider2D>();
        var expBar = GameObject.Find("ExpBar").GetComponent<Slider>();
        enemy.SendMessage("OnTriggerEnter2D", sword);
        Assert.Equal(15f, (float)Host.Field(enemy.GetComponent<Enemy_Stats>(), "currentHealth"));
        Assert.Equal((true, 0f), (GameObject.Find("Drop(Clone)") == null, expBar.value));
        enemy.SendMessage("OnTriggerEnter2D", sword);
        Assert.Equal((false, 50f), (GameObject.Find("Drop(Clone)") == null, expBar.value));
        // The kill's destruction lands after a step. The check uses Object's == because
        // Assert.Null tests the reference, and a destroyed object is still a live reference.
        Engine.Step();
        Assert.True(enemy == null);
        // The kill is counted once on the GM of the object tagged GameController, and a death
        // effect appears.
        Assert.Equal(1, GameObject.FindWithTag("GameController").GetComponent<GM>().enemyKilled);
        Assert.NotNull(GameObject.Find("Dead effect(Clone)"));
        // The death effect, present one step after the kill, must be gone by 153 steps after it.
        Engine.Step(152);
        Assert.Null(GameObject.Find("Dead effect(Clone)"));
    }

    [Fact]
    public void OneRollDropsAnEvenPickOfTheEntriesItQualifies()
    {
        Scene(() =>
        {
            GameObject drop = Prefab("Drop");
            Add<SpriteRenderer>(drop);
            var loot = new List<Loot>();
            foreach (var (name, chance) in new[] { ("A", 100), ("B", 100), ("C", 0) }) loot.Add(new Loot { lootName = name, dropChance = chance, lootSprite = new Sprite { name = name } });
            Add<LootBag>(Obj("Loot"), "droppedItemPrefab", drop, "lootList", loot);
        });
        var bag = GameObject.Find("Loot").GetComponent<LootBag>();
        var drops = new HashSet<string>();
        // A and B are both at chance 100 and C at 0, so forty rolls must produce only A and B, and
        // both of them. One drop per roll shows that a roll picks among the qualifying entries
        // rather than dropping each one.
        for (int i = 0; i < 40; i++)
        {
            bag.InstantiateLoot(new Vector3(1f, 2f));
            GameObject drop = GameObject.Find("Drop(Clone)");
            // The key joins tag, sprite name and position, e.g. "AA(1, 2, 0)": the drop takes the
            // entry's name as its tag, uses its sprite, and sits at the position passed in.
            drops.Add(drop.tag + drop.GetComponent<SpriteRenderer>().sprite.name + drop.transform.position);
            // Removed at once so that the next Find sees only the next roll's drop.
            Object.DestroyImmediate(drop);
        }
        Assert.Equal(new HashSet<string> { "AA(1, 2, 0)", "BB(1, 2, 0)" }, drops);
        // Only C, at chance 0, remains, so a roll must create no drop at all.
        bag.lootList.RemoveRange(0, 2);
        bag.InstantiateLoot(Vector3.up);
        Assert.Null(GameObject.Find("Drop(Clone)"));
    }

    [Theory]
    [InlineData("Enemy_SlimeNormal", "goosplit", "attack/melee/goo-split", "Idle", "action/idle/normal", "action/move-forward")]
    [InlineData("Enemy_SlimeAttack", "pluck", "attack/melee/normal-attack-01", "Idle", "action/idle", "action/move-forward")]
    [InlineData("Enemy_SlimeFusion", "sweep", "action/fx-idle", "idle", "action/idle/normal", "action/idle/normal")]
    [InlineData("Enemy_WolfAlpha", "scratch", "attack/melee/scratch-attack", "idle", "action/idle/normal", "action/move-forward")]
    [InlineData("Enemy_WolfAquatic", "spray", "defense/high-cast", "idle", "action/idle/normal", "action/move-forward")]
    [InlineData("Enemy_TreantFighter", "smash", "attack/melee/normal-attack", "idle", "action/idle/normal", "action/move-forward")]
    public void EnemiesChaseFaceAttackInRangeAndIdleOnTheEvent(string type, string trigger, string attack, string idleEvent, string idle, string move)
    {
        // Each row gives the type, the Animator trigger its attack fires, its attack animation,
        // the name of its idle event (case differs by type), and its idle and move animations.
        Level();
        GameObject enemy = Spawn(type);
        var stats = enemy.GetComponent<Enemy_Stats>();
        var skeleton = enemy.GetComponent<SkeletonAnimation>();
        // From (-6, 3), whose distance to the origin is sqrt(36 + 9) ≈ 6.708, ten steps must cut
        // that distance by 0.4. The enemy must also play its move animation with Facing -1, the
        // value the player shows when moving toward +x.
        enemy.transform.position = new Vector3(-6f, 3f);
        Engine.Step(10);
        Assert.Equal(System.MathF.Sqrt(45f) - 0.4f, Vector2.Distance(enemy.transform.position, new Vector2(0f, 0f)), 3);
        Assert.Equal((move, -1f), (skeleton.AnimationName, Facing(enemy)));
        // At (-1, 0), 100 steps must fire the attack trigger exactly once, play the attack
        // animation and stop the enemy. SlimeFusion is the exception and keeps speed 2.
        enemy.transform.position = new Vector3(-1f, 0f);
        Engine.Step(100);
        Assert.Equal(new List<string> { trigger }, enemy.GetComponent<Animator>().triggers);
        Assert.Equal((attack, type == "Enemy_SlimeFusion" ? 2f : 0f, -1f), (skeleton.AnimationName, stats.speed, Facing(enemy)));
        // The idle event must restore speed 2, turn looping on and play the idle animation.
        enemy.SendMessage(idleEvent);
        Assert.Equal((2f, true, idle), (stats.speed, skeleton.loop, skeleton.AnimationName));
    }

    [Fact]
    public void TreantCastsADiamondAtThePlayerOneTimeInFiveAndWaitsForIdle()
    {
        GameObject player = Level();
        GameObject treant = Spawn("Enemy_TreantFighter");
        var attack = treant.GetComponent<TreantFighterAttack>();
        var stats = treant.GetComponent<Enemy_Stats>();
        int diamonds = 0;
        // Across 200 rounds, a diamond must appear exactly when the Animator records "diamond",
        // and at the player's position. The range 20 to 60 leaves room for random spread around
        // the one-in-five mean of 40.
        for (int i = 0; i < 200; i++)
        {
            attack.Attack();
            GameObject diamond = GameObject.Find("Diamond(Clone)");
            Assert.Equal(diamond != null, treant.GetComponent<Animator>().triggers.Contains("diamond"));
            if (diamond)
            {
                diamonds++;
                Assert.Equal(player.transform.position.ToString(), diamond.transform.position.ToString());
                Object.DestroyImmediate(diamond);
            }
            // A second Attack before the idle event must not touch speed, even after speed is
            // reset to 2, so no new attack starts until idle.
            stats.speed = 2f;
            attack.Attack();
            Assert.Equal(2f, stats.speed);
            treant.SendMessage("idle");
        }
        Assert.InRange(diamonds, 20, 60);
    }

    [Fact]
    public void DryadPatrolsItsWaypointsInALoopAndCastsASparkAbove()
    {
        GameObject player = Level();
        GameObject dryad = Spawn("Enemy_DryadMage");
        // One step must move the dryad +0.04 from x 6 and -0.04 from x 14, so its patrol heads
        // right at one point and left at the other.
        dryad.transform.position = new Vector3(6f, 10f);
        Engine.Step();
        Assert.Equal(6.04f, dryad.transform.position.x, 3);
        dryad.transform.position = new Vector3(14f, 10f);
        Engine.Step();
        Assert.Equal(13.96f, dryad.transform.position.x, 3);
        // With the dryad held at 13.96 and the player at (12, 10), the spark must appear at
        // (15.96, 12), 2 to the right of the dryad and 2 above it.
        dryad.GetComponent<Enemy_Stats>().speed = 0f;
        player.transform.position = new Vector3(12f, 10f);
        Engine.Step(100);
        Assert.Equal(new Vector3(15.96f, 12f).ToString(), GameObject.Find("Up spark(Clone)").transform.position.ToString());
        dryad.SendMessage("idle");
        Assert.Equal(2f, dryad.GetComponent<Enemy_Stats>().speed);
    }

    [Fact]
    public void AnimationEventsPlayTheGooAndSprayParticles()
    {
        Level();
        GameObject slime = Spawn("Enemy_SlimeNormal"), wolf = Spawn("Enemy_WolfAquatic");
        // These animation-event messages must start the particle system on each enemy's second
        // child.
        slime.SendMessage("GooExplode");
        wolf.SendMessage("Bullet");
        Assert.True(slime.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(wolf.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void EnemyRangeBoxesAndSpeedThresholds()
    {
        Level();
        var enemies = new Dictionary<string, GameObject>();
        // Each row sets type, position and speed. After 110 steps the Fusion and Attack slimes
        // near the origin must not attack, and the aquatic wolf at x 30 must spray. The alpha wolf
        // at x 10 is the only one that moves, by more than 0.8 toward -x.
        foreach (var (type, x, y, speed) in new[] { ("Enemy_SlimeFusion", 1f, 0.3f, 0.04f), ("Enemy_SlimeAttack", 1f, 0.5f, 0.4f),
            ("Enemy_WolfAquatic", 30f, 0.9f, 2f), ("Enemy_WolfAlpha", 10f, 0f, 0.4f), ("Enemy_SlimeNormal", -10f, 0f, 0.4f) })
        {
            enemies[type] = Spawn(type);
            enemies[type].transform.position = new Vector3(x, y);
            enemies[type].GetComponent<Enemy_Stats>().speed = speed;
        }
        Engine.Step(110);
        Assert.Empty(enemies["Enemy_SlimeFusion"].GetComponent<Animator>().triggers);
        Assert.Empty(enemies["Enemy_SlimeAttack"].GetComponent<Animator>().triggers);
        Assert.Contains("spray", enemies["Enemy_WolfAquatic"].GetComponent<Animator>().triggers);
        Assert.Equal((1f, 1f, 30f, -10f), (enemies["Enemy_SlimeFusion"].transform.position.x, enemies["Enemy_SlimeAttack"].transform.position.x,
            enemies["Enemy_WolfAquatic"].transform.position.x, enemies["Enemy_SlimeNormal"].transform.position.x));
        Assert.True(enemies["Enemy_WolfAlpha"].transform.position.x < 9.2f);
    }

    [Fact]
    public void DiamondFliesAlongItsUpAndIsGoneAfterFiveSeconds()
    {
        Level();
        // The diamond prefab is read from the treant attack's private field.
        var prefab = (GameObject)Host.Field(Spawn("Enemy_TreantFighter").GetComponent<TreantFighterAttack>(), "diamond_attack");
        // Rotated 90° about z, the diamond's up (0, 1) becomes (-1, 0), so one step must carry it
        // 0.3 toward -x from (0, 5).
        GameObject diamond = Object.Instantiate(prefab, new Vector3(0f, 5f), Quaternion.Euler(0f, 0f, 90f));
        Engine.Step();
        Assert.Equal(new Vector3(-0.3f, 5f).ToString(), diamond.transform.position.ToString());
        // The diamond must be destroyed within 251 steps of spawning.
        Engine.Step(250);
        Assert.True(diamond == null);
    }

    [Fact]
    public void SpawnerPutsOneEnemyAtItsPosition()
    {
        Level();
        GameObject spawner = GameObject.Find("Enemy_WolfAlpha spawner");
        // The spawner, found by name, must place the object tagged Enemy at the spawner's own
        // position.
        spawner.GetComponent<spawnerEnemyScript>().Spawn();
        Assert.Equal(spawner.transform.position.ToString(), GameObject.FindWithTag("Enemy").transform.position.ToString());
    }
}
