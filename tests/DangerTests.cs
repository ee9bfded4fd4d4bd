/*
 * Tests the level's dangers: enemies that hunt and kill the player, the game-over screen with its
 * restart and main-menu paths, where the spawner puts enemies, and screamers and the reaction
 * trigger that releases a monster. The constructor puts every test inside the level. Each test
 * then drives the game with Play's command strings and checks shown canvases, playing clips,
 * static flags and whether objects still exist.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DangerTests : Play
{
    /// <summary>
    /// Runs after Play's constructor has reset the world, so each test here starts in scene 1 with
    /// the story screen already passed.
    /// </summary>
    public DangerTests() => EnterLevel();

    static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

    [Fact]
    public void EnemyHuntsThePlayerDownAndLevelRestartBringsItBack()
    {
        // The enemy is picked with |z| over 10 so that the walk starts far away. Stopping 7 units
        // short is expected to bring the danger music within 0.1 s and the player's death within 3
        // s more.
        var enemy = Enemies.First(e => Math.Abs(e.transform.position.z) > 10);
        WalkTo(enemy, 7);
        Do("wait 0.1");
        Assert.True(Playing("MusicDanger"));
        Do("wait 3");
        Assert.True(FPSCharControlerPlayer._playerdead);
        Assert.True(Playing("PlayerDeath"));
        Assert.True(Shown("GAME_OVER"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Playing("MusicCalm"));
        Do("click Level Restart", "wait 0.1");
        Assert.False(Shown("GAME_OVER"));
        Assert.True(Shown("QEST_TEXT"));
        Do("key W 0.5");
        // At the 4 units per second the helpers assume, 0.5 s of W is 4 × 0.5 = 2 units, which
        // shows the player was put back at the origin and can move again.
        Assert.Equal(2, Vector3.Distance(Vector3.zero, Player.transform.position), 1);
    }

    [Fact]
    public void MainMenuAfterTheGameOverLeadsToAPlayableGame()
    {
        WalkTo(Enemies.First(e => Math.Abs(e.transform.position.z) > 10), 1.5f);
        Do("wait 1");
        Assert.True(Shown("GAME_OVER"));
        Do("click Main Menu", "wait 0.1", "click Load Game", "wait 2.5", "key W 0.5");
        Assert.False(FPSCharControlerPlayer._playerdead);
        Assert.Equal(2, Vector3.Distance(Vector3.zero, Player.transform.position), 1);
    }

    [Fact]
    public void SpawnerPutsItsEnemiesAtDistinctPoints()
    {
        for (int load = 0; load < 4; load++)
        {
            // Runs over four loads of scene 1. Each load must leave exactly three different z
            // values among the enemies standing at x = 25.
            Assert.Equal(3, Enemies.Where(e => e.transform.position.x == 25).Select(e => e.transform.position.z).Distinct().Count());
            UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            Do("wait 0.1");
        }
    }

    /// <summary>
    /// Searches the screamer first, then its active children depth first, as the stub's
    /// GetComponentInChildren does.
    /// </summary>
    static RawImage Image(GameObject screamer) => screamer.GetComponentInChildren<RawImage>();

    [Fact]
    public void ScreamersShowTheirImageAndScreamAndTheReactionSendsTheMonster()
    {
        var screamer = Find("Screamer(Clone)");
        var image = Image(screamer);
        Assert.False(image.enabled);
        WalkTo(screamer, 0);
        Do("wait 0.1");
        Assert.True(image.enabled);
        Assert.True(image.rectTransform.localScale.x > 0.5f);
        Assert.True(Playing("Scream1") || Playing("Scream2"));
        Do("wait 2.5");
        // Uses Object's bool conversion, which turns false only once the object is marked
        // destroyed, so this checks that the screamer removed itself.
        Assert.False(screamer);

        var monster = Find("RunningMonster");
        var body = Find("MonsterBody");
        Do("wait 0.1");
        Assert.False(body.activeSelf);
        WalkTo(Find("ReactionTrigger"), 0);
        Do("wait 0.1");
        Assert.True(body.activeSelf);
        Assert.True(Playing("MonsterRoar"));
        Assert.True(body.GetComponent<Animator>().GetBool("RunLH"));
        // The trigger is gone after it fires; ReactionWithoutDestroyStays checks the opposite
        // choice.
        Assert.DoesNotContain(Engine.Objects, g => g.name == "ReactionTrigger");
        Do("wait 3");
        Assert.False(monster);
    }

    [Fact]
    public void ReactionWithoutDestroyStays()
    {
        // With the _Stay choice, the trigger should show the monster body but stay in the world.
        Get<Reaction>("ReactionTrigger")._chousedistr = ChouseDistr._Stay;
        WalkTo(Find("ReactionTrigger"), 0);
        Do("wait 0.1");
        Assert.True(Find("MonsterBody").activeSelf);
        Assert.Single(Engine.Objects, g => g.name == "ReactionTrigger");
    }

    [Fact]
    public void HallScreamerHidesAfterItsTimeAndAtticScreamerScreamsTwice()
    {
        var hall = Find("ScreamerHall");
        WalkTo(hall, 0);
        Do("wait 0.1");
        Assert.True(Image(hall).enabled);
        Assert.True(Playing("ScreamHall"));
        Do("wait 2");
        Assert.False(Image(hall).enabled);
        Assert.False(Playing("ScreamHall"));

        var attic = Find("ScreamerAttic");
        var screamer = attic.GetComponent<ScrimerMP2V>();
        WalkTo(attic, 0);
        Do("wait 0.1");
        // proverka counts the attic screamer's screams: 1 right after it is reached, 2 after two
        // more seconds.
        Assert.Equal(1, screamer.proverka);
        Do("wait 2");
        Assert.Equal(2, screamer.proverka);
        Assert.True(Image(attic).enabled);
        Do("wait 2");
        Assert.False(attic);
    }
}
