/*
 * Gives each test a fresh world. Every static field of the game's assembly is put back to its
 * value from the first load, the engine is reset, saves go to a temporary folder, and the host is
 * started again. Helpers drive the game through Host.Execute command strings and read its state:
 * enabled canvases, texts, playing clips and the save file as JSON. Aim and WalkTo turn the view
 * with mouse commands scaled by the mouse speed, then walk with W at an assumed 4 units per
 * second. Tests run one at a time because all of this state is static.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh world for each test: the game's statics as at start, scene 0 loaded, saves in a temporary folder.</summary>
public abstract class Play : IDisposable
{
    /// <summary>
    /// A new GUID per test instance keeps each test's save folder separate.
    /// </summary>
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "sfd-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Runs every class constructor first, so static initializers have set their values, then
    /// records every static field that is not const or readonly.
    /// </summary>
    static readonly (FieldInfo field, object value)[] initial = typeof(Menu).Assembly.GetTypes().SelectMany(type =>
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly);
        }).Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    /// <summary>
    /// Only arrays get a copy, one level deep; any other value is stored as it is.
    /// </summary>
    static object Copy(object value) => value is Array array ? array.Clone() : value;

    protected Play()
    {
        Directory.CreateDirectory(saves);
        Fresh();
    }

    /// <summary>Starts the program again, as a player does: only the save file remains.</summary>
    protected void Fresh()
    {
        // Copies again on restore, so changes a test makes to a restored array never reach the
        // snapshot.
        foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
        Engine.Reset();
        // dataPath must be set before Host.Start so the game reads and writes saves under this
        // test's folder, at saves/saves/save.sv.
        Application.dataPath = saves;
        Host.Start();
    }

    public void Dispose() => Directory.Delete(saves, true);

    protected string SaveFile => Path.Combine(saves, "saves", "save.sv");

    protected SaveLoad.PlayerDataV Saved => JsonUtility.FromJson<SaveLoad.PlayerDataV>(File.ReadAllText(SaveFile));

    protected void WriteSave(string json)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
        File.WriteAllText(SaveFile, json);
    }

    /// <summary>
    /// Runs the commands in order and joins what each returns.
    /// </summary>
    protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Execute));

    /// <summary>
    /// Matches only the exact name, with no path or active check, unlike GameObject.Find.
    /// </summary>
    protected static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static bool Shown(string canvas) => Get<Canvas>(canvas).enabled;

    protected static string Text(string name) => Get<Text>(name).text;

    protected static bool Playing(string clip) =>
        Engine.Objects.Select(g => g.GetComponent<AudioSource>()).Any(a => a != null && a.Playing.Any(c => c.name == clip));

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");

    protected static void EnterLevel() => Do("click New Game", "wait 2.5", "click Continue", "wait 2.5");

    /// <summary>Turns and tilts the view with the mouse until it points at the thing.</summary>
    protected static void Aim(GameObject thing, bool tilt = true)
    {
        var box = thing.GetComponent<BoxCollider>();
        var cam = Camera.main.transform;
        // Aims at the box collider's centre, turned into world space by the object's rotation
        // only, or at the object's position when it has no box collider.
        var to = thing.transform.position + thing.transform.rotation * (box != null ? box.center : Vector3.zero) - cam.position;
        var now = cam.forward;
        float yaw = Angle(to.x, to.z) - Angle(now.x, now.z);
        float pitch = Angle(-to.y, Horizontal(to)) - Angle(-now.y, Horizontal(now));
        // Wraps the yaw into -180..180 so the turn takes the short way: 350 becomes (350 + 540) %
        // 360 - 180 = -10.
        yaw = (yaw + 540) % 360 - 180;
        // Dividing by the mouse speed turns degrees into mouse units. The pitch is negated because
        // a negative mouse y looks down when the mouse is not inverted.
        Do($"mouse {yaw / AllScore._moseSpeed} {(tilt ? -pitch / AllScore._moseSpeed : 0)}");
    }

    /// <summary>Turns to the thing and walks up to the given distance from it.</summary>
    protected static void WalkTo(GameObject thing, float distance = 1.5f)
    {
        Aim(thing, false);
        var to = thing.transform.position - Player.transform.position;
        // At 4 units per second, a thing 9.5 units away with a stop distance of 1.5 needs (9.5 -
        // 1.5) / 4 = 2 s of W. No walking happens when the player is already that close.
        float seconds = (Horizontal(to) - distance) / 4;
        if (seconds > 0) Do($"key W {seconds}");
        // Aims again after the walk, this time with tilt, to point the view at the thing from the
        // new position.
        Aim(thing);
    }

    static float Horizontal(Vector3 v) => (float)Math.Sqrt(v.x * v.x + v.z * v.z);

    static float Angle(float y, float x) => (float)(Math.Atan2(y, x) * 180 / Math.PI);
}
