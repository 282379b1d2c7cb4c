/*
 * Checks menu buttons and single scripts, each built into a bare scene through Scene, which
 * registers the builder under build index 9 and loads it. Each test steps the engine a set number
 * of frames and reads back text, positions, components or console output caught by Log. Keys and
 * mouse buttons pressed through Input take effect on the next Step. Tests run one at a time
 * because they share the loaded scene, the time scale and static fields.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

// Jobs of the menus and of scripts that the level does not hold, on the fewest objects they read.
public class SceneTests : World
{
    [Fact]
    public void MenuAndInstructionButtonsLoadByBuildIndex()
    {
        // From the menu at index 0, StartGame loads the level at index 1, which holds the
        // GameController. Instruct loads index 2, whose play button leads back to 1. The menu is
        // reloaded in between because the first load leaves it.
        SceneManager.LoadScene(0);
        GameObject.Find("Start button").GetComponent<ClickButton>().StartGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.FindWithTag("GameController"));
        SceneManager.LoadScene(0);
        GameObject.Find("Start button").GetComponent<ClickButton>().Instruct();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        GameObject.Find("Play button").GetComponent<intructionplay>().StartGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// 125 seconds is 2 minutes 5 seconds and shows as 2:5. 3725 seconds is 1 hour 2 minutes 5
    /// seconds and shows as 1:2:5. No part is padded to two digits.
    /// </summary>
    [Theory]
    [InlineData(125, "2:5")]
    [InlineData(3725, "1:2:5")]
    public void SummaryShowsScoreCoinsAndUnpaddedTime(int seconds, string time)
    {
        Scene(() => Add<Summary>(Obj("Summary"), "playerScore", 40, "playerTime", seconds, "playerCoins", 7,
            "scoreText", Add<TextMeshProUGUI>(Obj("Score")), "timeText", Add<TextMeshProUGUI>(Obj("Time")), "coinsText", Add<TextMeshProUGUI>(Obj("Coins"))));
        // The texts are filled on the first Step, and Space pressed before the next Step logs the
        // change to the loading screen.
        Engine.Step();
        Assert.Equal(new[] { "40", time, "7" }, new[] { "Score", "Time", "Coins" }.Select(n => GameObject.Find(n).GetComponent<TMP_Text>().text));
        Input.PressKey(KeyCode.Space);
        Assert.Contains("Change to loading screen", Log(() => Engine.Step()));
    }

    [Fact]
    public void DropdownSampleShowsSelectionOrError()
    {
        Scene(() => Add<DropdownSample>(Obj("Sample"), "dropdownWithoutPlaceholder", Add<TMP_Dropdown>(Obj("A"), "value", 2),
            "dropdownWithPlaceholder", Add<TMP_Dropdown>(Obj("B"), "value", 1), "text", Add<TextMeshProUGUI>(Obj("Text"))));
        var sample = GameObject.Find("Sample").GetComponent<DropdownSample>();
        // Values 2 and 1 are joined with a dash under a heading. A value of -1 on the placeholder
        // dropdown replaces the whole text with the error.
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", GameObject.Find("Text").GetComponent<TMP_Text>().text);
        GameObject.Find("B").GetComponent<TMP_Dropdown>().value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", GameObject.Find("Text").GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void AudioSettingsSetVolumeAndMoveTheStick()
    {
        Scene(() =>
        {
            // Each marker's x is where the stick moves when that volume is picked.
            Obj("FullVolume", null, "FullVolume", 3f);
            Obj("HalfVolume", null, "HalfVolume", 2f);
            Obj("OffVolume", null, "OffVolume", 1f);
            Add<AudioSettings>(Obj("Settings"), "stick", Obj("Stick"), "gm", Add<AudioSource>(Obj("GM")).gameObject, "popOutMenu", Obj("Menu", active: false));
        });
        var settings = GameObject.Find("Settings").GetComponent<AudioSettings>();
        // Find sees only active objects, so the first PopOut shows the menu and the second hides
        // it.
        settings.PopOut();
        Assert.NotNull(GameObject.Find("Menu"));
        settings.PopOut();
        Assert.Null(GameObject.Find("Menu"));
        var volumes = new List<(float, float)>();
        // Full, Half and Off set the GM volume to 1, 0.5 and 0 and move the stick to x 3, 2 and 1.
        foreach (var set in new System.Action[] { settings.Full, settings.Half, settings.Off })
        {
            set();
            volumes.Add((GameObject.Find("GM").GetComponent<AudioSource>().volume, GameObject.Find("Stick").transform.position.x));
        }
        Assert.Equal(new[] { (1f, 3f), (0.5f, 2f), (0f, 1f) }, volumes);
    }

    [Fact]
    public void ClicksInsideOneSecondUnlockTheAchievementAndTheCountRestarts()
    {
        // With a target of 2, clicks on two consecutive frames unlock the achievement. After 55
        // more frames, one further click does not log a second unlock.
        Scene(() => Add<AchievementSys>(Obj("Achievements"), "playerCPS", 2));
        string log = Log(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                Input.PressMouseButton(0);
                Engine.Step();
            }
            Engine.Step(55);
            Input.PressMouseButton(0);
            Engine.Step(50);
        });
        Assert.Single(log.Split('\n'), l => l.Contains("Achievement Unlocked The Mouse Molester"));
    }

    [Fact]
    public void EmptySpawnerListLogsAnErrorAndSpawnsNothing()
    {
        // An empty prefab list makes the first Step log an error and leaves playerSpawned false.
        Scene(() => Add<SpawnerPlayerScript>(Obj("Spawner"), "playerPrefabs", new List<GameObject>()));
        Assert.Contains("No player prefabs assigned", Log(() => Engine.Step()));
        Assert.False(GameObject.Find("Spawner").GetComponent<SpawnerPlayerScript>().playerSpawned);
    }

    [Fact]
    public void ContactBitesTakeHealthOncePerIntervalWithoutDefence()
    {
        Scene(() =>
        {
            GameObject player = Obj("Player", null, "Player");
            Add<ExperienceManager>(player);
            // Health starts at 50. The slime's touch and the biter's first touch take 10 together,
            // and the biter's second touch in the same frame takes nothing. After 51 frames both
            // bite again, leaving 30.
            Add<Player>(player, "currentHealth", 50f);
            Add<SmileAttackNormal>(Obj("Slime"));
            Add<SlimeAttackBite>(Obj("Biter"));
        });
        foreach (string biter in new[] { "Slime", "Biter", "Biter" }) Collide(GameObject.Find(biter), Host.Player, "OnCollisionStay2D");
        Assert.Equal(40f, Host.Player.GetComponent<Player>().currentHealth);
        Engine.Step(51);
        foreach (string biter in new[] { "Slime", "Biter" }) Collide(GameObject.Find(biter), Host.Player, "OnCollisionStay2D");
        Assert.Equal(30f, Host.Player.GetComponent<Player>().currentHealth);
    }

    [Fact]
    public void OlderSlimeNormalChasesFacesAndAttacksThePlayer()
    {
        Scene(() =>
        {
            // The player stands at x 5. The slime has speed 2 and an attack range of 1.
            Obj("Player", null, "Player", 5f);
            GameObject slime = Obj("Slime", null, "Enemy");
            Add<Spine.Unity.SkeletonAnimation>(slime);
            Add<Animator>(slime);
            Add<SlimeNormalAttack>(slime, "enemy_Stats", Add<Enemy_Stats>(slime));
            Add<SlimeNormal>(slime, "attackRange", 1f, "speed", 2f);
        });
        GameObject slime = GameObject.Find("Slime");
        // Ten frames move the slime 0.4 toward the player, facing -1 and playing move-forward.
        // After 200 more frames it rests 0.96 to 1 short of the player and stays there. By then
        // its Animator has been triggered once, with goosplit.
        Engine.Step(10);
        Assert.Equal(0.4f, slime.transform.position.x, 3);
        Assert.Equal(-1f, Facing(slime), 3);
        Assert.Equal("action/move-forward", slime.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName);
        Engine.Step(200);
        float stopped = slime.transform.position.x;
        Engine.Step(10);
        Assert.Equal(stopped, slime.transform.position.x);
        Assert.InRange(5f - stopped, 0.96f, 1f);
        Assert.Equal(-1f, Facing(slime), 3);
        Assert.Equal(new List<string> { "goosplit" }, slime.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void SummonBulletFiresEveryAtkRatePlusAFrame()
    {
        Scene(() => Add<SummonBullet>(Obj("Summoner", null, "Untagged", 2f, 3f), "bullet", Prefab("Bullet"), "atkRate", 0.05f));
        // With atkRate 0.05 no bullet exists after three frames, and one appears on the fourth at
        // the summoner's position (2, 3).
        Engine.Step(3);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Engine.Step();
        Assert.Equal(new Vector3(2f, 3f).ToString(), GameObject.Find("Bullet(Clone)").transform.position.ToString());
    }

    [Fact]
    public void SelfDeleteRemovesItselfOrItsParent()
    {
        Scene(() =>
        {
            Add<SelfDelete>(Obj("Effect"));
            GameObject parent = Obj("Parent");
            Add<SelfDelete>(Obj("Child", parent), "parent", parent);
        });
        // delete removes the object it is sent to, and deleteParent removes the object held in
        // parent. Both are gone after a Step.
        GameObject.Find("Effect").SendMessage("delete");
        GameObject.Find("Child").SendMessage("deleteParent");
        Engine.Step();
        Assert.Null(GameObject.Find("Effect"));
        Assert.Null(GameObject.Find("Parent"));
    }

    [Fact]
    public void ScoreSystemKeepsEnemyPlayerAndHitBox()
    {
        Scene(() =>
        {
            Obj("Slime", null, "Enemy");
            Add<BoxCollider2D>(Obj("Player", null, "Player"));
            Add<ScoreSystem>(Obj("Score"));
        });
        // One Step fills ScoreSystem's static fields with the Enemy-tagged object, the
        // Player-tagged object and that player's collider.
        Engine.Step();
        Assert.Equal("Slime", ScoreSystem.Enemy.name);
        Assert.Same(GameObject.Find("Player").GetComponent<Collider2D>(), ScoreSystem.playerHitBox);
        Assert.Same(GameObject.Find("Player"), ScoreSystem.Player);
    }

    [Fact]
    public void TreeCoverPutsThePlayerBehindItAndBack()
    {
        Scene(() =>
        {
            GameObject player = Obj("Player", null, "Player");
            Add<ExperienceManager>(player);
            Add<Player>(player);
            Add<SortingGroup>(player);
            Add<BoxCollider2D>(player);
            GameObject tree = Obj("Tree");
            Add<BoxCollider2D>(tree);
            Add<RealisticTree>(tree);
        });
        var sorting = Host.Player.GetComponent<SortingGroup>();
        // Entering the tree's trigger moves the player's SortingGroup to layer Background with
        // order 9, and leaving restores Default with order 0.
        Trigger(GameObject.Find("Tree"), Host.Player);
        Assert.Equal(("Background", 9), (sorting.sortingLayerName, sorting.sortingOrder));
        Trigger(GameObject.Find("Tree"), Host.Player, "OnTriggerExit2D");
        Assert.Equal(("Default", 0), (sorting.sortingLayerName, sorting.sortingOrder));
    }
}
