/*
 * Tests of the level's interactive things, each starting from a freshly entered level. They cover
 * the cursor image and info text for what the player looks at, doors and a drawer opening and
 * closing, a locked door and its key in `InventDoorKeys.keys`, taking items with E, and the
 * flashlight. Most steps walk to or aim at an object, send keys, wait briefly so the game can
 * update, then read object activity, transforms, playing sounds or static inventory fields.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ThingsTests : Play
{
    /// <summary>
    /// A cursor image counts as shown only while its object is active.
    /// </summary>
    static bool Cursor(string image) => Find(image).activeSelf;

    /// <summary>
    /// The angle in degrees between the door's forward axis and +z: 0 when shut, 90 when turned a
    /// quarter. `Math.Min` keeps a z slightly above 1 from making `Acos` return NaN, and the sign
    /// of the turn is lost.
    /// </summary>
    static float Turned(string door) => (float)(Math.Acos(Math.Min(1, Find(door).transform.forward.z)) * 180 / Math.PI);

    public ThingsTests() => EnterLevel();

    [Fact]
    public void CursorShowsWhatTheLookedAtThingAllows()
    {
        // The 0.1 second waits give the game time to update the cursor before it is read.
        Do("wait 0.1");
        Assert.True(Cursor("Pricel"));
        WalkTo(Find("Door"), 2);
        Do("wait 0.1");
        Assert.True(Cursor("Hand"));
        Assert.False(Cursor("Pricel"));
        WalkTo(Find("LockedDoor"));
        Do("key E", "wait 0.1");
        Assert.True(Cursor("Zamok"));
        WalkTo(Find("Box"));
        Do("wait 0.1");
        Assert.True(Cursor("FKey"));
        Assert.False(Find("Text_Info").activeSelf);
        WalkTo(Find("Flashlight"));
        Do("wait 0.1");
        Assert.True(Find("Text_Info").activeSelf);
        Assert.StartsWith("Move  -", Text("Text_Info"));
        // Switching the language in the settings must rewrite the info text that is already on
        // screen.
        Do("key Escape", "click Help / Settings", "click Русский", "click Close", "click Back in the Game", "wait 0.1");
        Assert.StartsWith("Передвижение", Text("Text_Info"));
    }

    [Fact]
    public void DoorsOpenAndCloseAndTheDrawerSlidesOutAndBack()
    {
        var door = Find("Door");
        WalkTo(door, 2);
        Do("key E");
        Assert.True(Playing("DoorOpen"));
        Do("wait 0.5");
        // A full opening is accepted as anything from 89 to 92 degrees.
        Assert.InRange(Turned("Door"), 89, 92);
        Aim(door);
        Do("key E", "wait 0.5");
        Assert.True(Playing("DoorClose"));
        // Precision 0 means the closed door must round to 0 degrees.
        Assert.Equal(0, Turned("Door"), 0);
        var drawer = Find("Drawer");
        var shut = drawer.transform.position;
        WalkTo(drawer);
        Do("key E", "wait 0.5");
        // An open drawer sits 0.56 units from its shut position.
        Assert.Equal(0.56f, Vector3.Distance(shut, drawer.transform.position), 2);
        Aim(drawer);
        Do("key E", "wait 0.5");
        Assert.True(Vector3.Distance(shut, drawer.transform.position) < 0.1f);
    }

    [Fact]
    public void DoorStopsWhenSomethingIsInItsWay()
    {
        // With 1 instead of 2 as `WalkTo`'s second argument, the door must stop partway, between
        // 20 and 80 degrees, instead of opening fully.
        WalkTo(Find("Door"), 1);
        Do("key E", "wait 0.5");
        Assert.InRange(Turned("Door"), 20, 80);
    }

    [Fact]
    public void LockedDoorStaysShutUntilItsKeyIsTaken()
    {
        WalkTo(Find("LockedDoor"));
        Do("key E", "wait 0.5");
        Assert.Equal(0, Turned("LockedDoor"));
        // Index 1 is the slot that taking the room key sets in the next test, so it must still be
        // false here.
        Assert.False(InventDoorKeys.keys[1]);
    }

    [Fact]
    public void RoomKeyShowsItsHandAndOpensItsDoor()
    {
        var key = Find("KeyRoom1(Clone)");
        var hand = key.GetComponent<KeyDoor>()._handActPictures;
        Do("wait 0.1");
        Assert.False(hand.activeSelf);
        WalkTo(key);
        Do("wait 0.1");
        Assert.True(hand.activeSelf);
        Do("key E", "wait 0.1");
        // A destroyed Unity object converts to false, so this checks that taking the key removes
        // it.
        Assert.False(key);
        Assert.True(InventDoorKeys.keys[1]);
        WalkTo(Find("LockedDoor"));
        Do("key E", "wait 0.5");
        Assert.InRange(Turned("LockedDoor"), 89, 92);
    }

    static void Take(string name)
    {
        var thing = Find(name);
        WalkTo(thing);
        Do("key E", "wait 0.1");
        // Every taken item must be destroyed.
        Assert.False(thing);
    }

    [Fact]
    public void ItemsAreTakenWithEAndTheChestShowsItsLockByItsKey()
    {
        WalkTo(Find("Chest"));
        Do("wait 0.1");
        Assert.True(Cursor("Zamok"));
        Take("OldKey");
        // Taking `OldKey` sets slot 3, which changes the chest's cursor from `Zamok` to `Hand`.
        Assert.True(InventDoorKeys.keys[3]);
        WalkTo(Find("Chest"));
        Do("wait 0.1");
        Assert.True(Cursor("Hand"));
        Take("Toy");
        Take("Flashlight");
        Assert.Equal(1, WiponThingHave.Fanaric);
    }

    [Fact]
    public void FlashlightSwitchesOnlyOnceTakenAndHoldsTheEnemyInItsBeam()
    {
        var light = Find("FlashlightLight");
        // L before pickup must leave the light off.
        Do("key L");
        Assert.False(light.activeSelf);
        WalkTo(Find("Flashlight"));
        Do("key E", "key L");
        Assert.True(light.activeSelf);
        Do("key Mouse1");
        Assert.False(light.activeSelf);
        Do("key L");
        // Only an enemy more than 10 units from z = 0 is used.
        var enemy = GameObject.FindGameObjectsWithTag("Enemy").First(e => Math.Abs(e.transform.position.z) > 10);
        var held = enemy.transform.position;
        Aim(enemy);
        WalkTo(enemy, 6);
        Do("wait 1");
        // While the beam is on the enemy it must not move at all; once the light is switched off
        // it must cover more than a unit in half a second.
        Assert.Equal(held, enemy.transform.position);
        Do("key L", "wait 0.5");
        Assert.True(Vector3.Distance(held, enemy.transform.position) > 1);
    }
}
