/*
 * Tests that enter the level in the constructor, drive the game through scripted `Do` commands and
 * walking helpers, then check the scenery. They check how often two lamps are lit, which way three
 * objects face, the window's material render queues, a fall through a hole and a picture's drop
 * and its sound. They also check the fade and that objects kept across a restart from the main
 * menu each exist exactly once.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : Play
{
    public SceneryTests() => EnterLevel();

    static bool Faces(GameObject thing, Vector3 target)
    {
        // The dot product divided by the distance is the cosine between `forward` and the
        // direction to the target, so 0.99 accepts roughly 8 degrees of error; if the target sits
        // on the object's position the magnitude is zero, the result is NaN and the check fails.
        var to = target - thing.transform.position;
        var forward = thing.transform.forward;
        return (forward.x * to.x + forward.y * to.y + forward.z * to.z) / to.magnitude > 0.99f;
    }

    static int LitFrames(string name)
    {
        var lamp = Get<LampMercanie>(name);
        int lit = 0;
        // 200 samples at 0.02 seconds span about four seconds; a frame only counts when both the
        // light and the colour object are active.
        for (int i = 0; i < 200; i++)
        {
            Do("wait 0.02");
            if (lamp.Point_Lite.activeSelf && lamp._lampcolor.activeSelf) lit++;
        }
        return lit;
    }

    [Fact]
    public void LampsFlickerAndThingsFaceTheirTargets()
    {
        // A range that excludes 200 requires the lamp to go dark at least once, while the reversed
        // lamp must be mostly dark but lit at least once.
        Assert.InRange(LitFrames("Lamp"), 150, 199);
        Assert.InRange(LitFrames("ReversedLamp"), 1, 50);
        Assert.True(Find("CeilingLight").activeSelf);
        Assert.True(Faces(Find("Cuckoo"), Find("Clock").transform.position));
        Assert.True(Faces(Find("Portrait"), Find("Golova").transform.position));
        Assert.True(Faces(Find("Doll"), Player.transform.position));
        // Materials are compared in order, so the first must use queue 1800 and the second 2000.
        Assert.Equal(new[] { 1800, 2000 }, Get<Renderer>("Window").materials.Select(m => m.renderQueue));
    }

    [Fact]
    public void HoleLetsThePlayerFallThroughTheTerrain()
    {
        WalkTo(Find("Hole"), 0);
        Do("wait 2");
        // Precision 2 means y must round to -5.00.
        Assert.Equal(-5, Player.transform.position.y, 2);
    }

    [Fact]
    public void ClickedPictureFallsAndSoundsItsDrop()
    {
        var picture = Find("Picture");
        WalkTo(picture);
        Do("key Mouse0", "wait 0.3");
        Assert.True(picture.transform.position.y < 1.5f);
        // Mid-fall the drop sound must still be silent; it is expected only once the picture has
        // landed at 0.2.
        Assert.False(Playing("Drop"));
        Do("wait 0.5");
        Assert.Equal(0.2f, picture.transform.position.y, 2);
        Assert.True(Playing("Drop"));
    }

    [Fact]
    public void FadeClearsAndKeptObjectsStayOneOfEach()
    {
        var fade = Get<RawImage>("FadeImag");
        Do("wait 2");
        Assert.True(fade.color.a < 0.05f);
        var kept = new[] { "All MENU", "INVENTAR", "MUSIK_LEVEL", "Player" }.Select(Find).ToArray();
        Do("key Escape", "click Main Menu", "wait 0.1", "click New Game", "wait 2.5", "click Continue", "wait 2.5");
        // Each object captured before the restart must be the only one with its name afterwards
        // and the very same instance.
        foreach (var original in kept)
            Assert.Same(original, Assert.Single(Engine.Objects, g => g.name == original.name));
        Do("key W 0.5");
        // Precision 1 accepts a distance from the origin between 1.95 and 2.05.
        Assert.Equal(2, Vector3.Distance(Vector3.zero, Player.transform.position), 1);
    }
}
