/*
 * Tests the player's body and the hour cycle in scene 1. It covers walking, running, jumping,
 * crouching and mouse look, keeping a turn and tilt that were set directly, the crouch-key and
 * inverted-mouse settings, staying crouched under a table, ending an hour by taking every detail,
 * restarting an hour when its time runs out, and the end after the last hour. Most tests go in
 * through EnterLevel; the last one loads a save written as JSON.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Turns the camera's forward vector into a pitch that is positive when looking down: forward.y
    /// = -0.342 gives asin -20°, negated to 20°.
    /// </summary>
    static float Pitch => (float)(-Math.Asin(Camera.main.transform.forward.y) * 180 / Math.PI);

    static CharacterController Body => Player.GetComponent<CharacterController>();

    [Fact]
    public void PlayerWalksRunsJumpsCrouchesAndLooksAround()
    {
        EnterLevel();
        var start = Player.transform.position;
        Do("key W 0.2");
        Assert.True(Playing("Step1") || Playing("Step2") || Playing("Step3") || Playing("Step4"));
        Do("key W 0.8");
        // 0.2 s + 0.8 s of W gives 4 units, the walking speed of 4 per second that WalkTo relies
        // on.
        Assert.Equal(4, Player.transform.position.z - start.z, 1);
        Do("key W+LeftShift 1");
        // One more second with Shift raises the total to about 11, so running covers about 7 units
        // in that second.
        Assert.InRange(Player.transform.position.z - start.z, 10.8f, 11.1f);
        Do("key Space", "wait 0.2");
        Assert.True(Player.transform.position.y > 1);
        Do("wait 1");
        Assert.Equal(0, Player.transform.position.y, 2);
        Do("key LeftControl");
        // The crouch height 0.4 holds right after the key; 0.1 s later the standing height 2 is
        // back.
        Assert.Equal(0.4f, Body.height);
        Do("wait 0.1");
        Assert.Equal(2, Body.height);
        // With the default mouse speed of 4, a mouse x of 22.5 turns the player 90°, so forward
        // points along +x.
        Do("mouse 22.5 0");
        Assert.Equal(1, Player.transform.forward.x, 3);
        Do("mouse 0 -5");
        Assert.Equal(20, Pitch, 1);
        // Starting from 20°, -50 × 4 would reach 220°, but the pitch stops at 75°. The next +50
        // would give 75 - 200, which stops at -60°.
        Do("mouse 0 -50");
        Assert.Equal(75, Pitch, 1);
        Do("mouse 0 50");
        Assert.Equal(-60, Pitch, 1);
    }

    [Fact]
    public void ThePlayerKeepsTheTurnAndTiltItIsPlacedWith()
    {
        Do("click New Game", "wait 2.5", "click Continue");
        while (Player == null) Do("wait 0.02");
        // Sets the angles directly, then waits one frame, to check that the player and camera
        // scripts keep them instead of resetting the view.
        Player.transform.localEulerAngles = new Vector3(0, 90, 0);
        Camera.main.transform.localEulerAngles = new Vector3(-10, 0, 0);
        Do("wait 0.02");
        Assert.Equal(1, Player.transform.forward.x, 3);
        Assert.Equal(-10, Pitch, 1);
    }

    [Fact]
    public void CrouchOnCAndInvertedMouseWhenSet()
    {
        AllScore._\u0441rouCtr = true;
        CameraFPS._invetmouse = true;
        // With both settings on, LeftControl no longer crouches but C does. A mouse y of +5 now
        // tilts down 20°, the reverse of the first test.
        EnterLevel();
        Do("key LeftControl");
        Assert.Equal(2, Body.height);
        Do("key C");
        Assert.Equal(0.4f, Body.height);
        Do("mouse 0 5");
        Assert.Equal(20, Pitch, 1);
    }

    [Fact]
    public void CrouchingPlayerStaysDownUnderTheTable()
    {
        EnterLevel();
        var table = Find("Table");
        Aim(table, false);
        // Walks for (distance - 0.2) / 4 seconds, which at 4 units per second stops 0.2 short of
        // the table's centre. The height must stay 0.4 after the key is let go, and standing again
        // is checked only after backing out with S.
        Do($"key LeftControl+W {(Vector3.Distance(table.transform.position, Player.transform.position) - 0.2) / 4}", "wait 0.5");
        Assert.Equal(0.4f, Body.height);
        Do("key S 1");
        Assert.Equal(2, Body.height);
    }

    static GameObject[] Details => GameObject.FindGameObjectsWithTag("KeyNight");

    [Fact]
    public void TakingEveryDetailEndsTheHourAndStartsTheNext()
    {
        EnterLevel();
        // Only the first three characters, "59:", are compared, so the check does not depend on
        // the seconds left.
        Assert.Equal("59:59", Text("Timer_Text").Substring(0, 3) + "59");
        Assert.Equal(2, Details.Length);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Enemy"));
        foreach (var detail in Details)
        {
            WalkTo(detail);
            Do("key E");
        }
        Do("wait 0.1");
        Assert.Equal("<color=orange>1</color>/<color=orange>4</color>", Text("HourText"));
        Assert.True(Playing("Chime1"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Key Room"));
        Do("wait 5");
        // After 5 s the next hour has begun and been saved as 1. The player is back at the origin,
        // the detail count is reset, and enemies and details are spawned again.
        Assert.Equal(1, Saved.s_tmtLevel);
        Assert.True(Vector3.Distance(Vector3.zero, Player.transform.position) < 0.01f);
        Assert.Equal("0/2", Text("KeyRecd_Text"));
        Assert.Equal(2, Details.Length);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Enemy"));
    }

    [Fact]
    public void TheHourStartsAgainWhenItsTimeRunsOut()
    {
        EnterLevel();
        WalkTo(Details[0]);
        Do("key E", "wait 0.1");
        Assert.Equal("1/2", Text("KeyRecd_Text"));
        // After this change the test expects the hour's time to run out within the next 2 s.
        Get<ZadanieLevel>("ZadanieLevel")._startTime = 3590;
        Do("wait 2");
        Assert.True(FPSCharControlerPlayer._playerdead);
        var at = Player.transform.position;
        Do("key W 1");
        Assert.Equal(at, Player.transform.position);
        Do("wait 3");
        Assert.False(FPSCharControlerPlayer._playerdead);
        Assert.Equal("0/2", Text("KeyRecd_Text"));
        Assert.StartsWith("59:", Text("Timer_Text"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Key Room").Length);
        Do("key W 1");
        Assert.Equal(4, Vector3.Distance(Vector3.zero, Player.transform.position), 1);
    }

    [Fact]
    public void TheGameEndsAfterTheLastHour()
    {
        // Three of the four hours are marked done, so taking this hour's details ends the game
        // instead of starting another hour.
        WriteSave("{\"s_levelName\":1,\"s_hourLevel\":3,\"s_tmtLevel\":3,\"s_booltmLevel\":[true,true,true,false]}");
        Do("click Load Game", "wait 2.5");
        foreach (var detail in Details)
        {
            WalkTo(detail);
            Do("key E");
        }
        Do("wait 2.9");
        // The end screen appears between 2.9 and 3.1 s after the last detail, and pressing Escape
        // afterwards does not close it.
        Assert.False(Shown("GAME_END"));
        Do("wait 0.2");
        Assert.True(Shown("GAME_END"));
        Assert.True(Get<Fading2V>("FadeImag")._feiding);
        Do("key Escape", "wait 0.1", "key Escape", "wait 1");
        Assert.True(Shown("GAME_END"));
        Assert.Equal(0, Time.timeScale);
    }
}
