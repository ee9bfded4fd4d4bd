// The Unity player's part: starts the game, turns commands into frames, keys, the mouse and clicks, and shows the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text. Main reads one command per line, Execute turns it into Engine calls
/// or UI changes, and Show prints the screen, the view and the sounds.
/// </summary>
public static class Host
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Start()
    {
        // A fixed seed gives every run the same random numbers, so a command script replays the
        // same way.
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.LoadFirstScene();
        Engine.Frame();
    }

    public static void Main()
    {
        // With the invariant culture, the numbers that Show prints through interpolation use a
        // dot, which matches how Execute parses them.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start();
        string line;
        // Stops when the game asks to quit or when input ends. Each command's output is written as
        // soon as it runs.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Execute(line));
    }

    /// <summary>Runs one command line and gives what it prints.</summary>
    public static string Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string rest = string.Join(" ", words.Skip(1));
        // numbers[i] belongs to words[i + 1], and a word that is not a number becomes NaN so the
        // guards below can reject it: "key W+A 0.5" gives [NaN, 0.5].
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, Invariant, out var n) ? n : float.NaN).ToArray();
        switch (words[0])
        {
            // Needs exactly one number of zero or more. NaN fails the test, so "wait x" falls
            // through to the help text.
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                Engine.Run(numbers[0]);
                return "";
            // Takes key names joined by '+', matched to KeyCode names ignoring case, and an
            // optional hold time that defaults to 0: "key W+LeftShift 2" holds both keys for 2.
            case "key" when words.Length is 2 or 3 && (words.Length == 2 || numbers[1] >= 0)
                            && words[1].Split('+').All(k => Enum.GetNames<KeyCode>().Contains(k, StringComparer.OrdinalIgnoreCase)):
                Engine.Hold(words.Length == 3 ? numbers[1] : 0, words[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
                return "";
            case "mouse" when numbers.Length == 2 && !numbers.Any(float.IsNaN):
                Engine.MoveMouse(numbers[0], numbers[1]);
                return "";
            // The whole rest of the line is the name, so names with spaces work.
            case "click" when words.Length > 1:
                return Click(rest);
            case "slide" when numbers.Length > 1 && !float.IsNaN(numbers[^1]):
                // The last word is the value and the words before it are the name: "slide Music
                // Volume 0.5" sets "Music Volume" to 0.5. numbers.Length > 1 makes sure the name
                // has at least one word.
                string name = string.Join(" ", words.Skip(1).SkipLast(1));
                var slider = Control<Slider>(name);
                if (slider == null) return $"no slider {name} on the screen\n";
                slider.value = numbers[^1];
                return "";
            case "show":
                return Show();
            default:
                return $"not understood: {line.Trim()} (wait S, key K[+K] [S], mouse DX DY, click NAME, slide NAME V, show)\n";
        }
    }

    static bool OnScreen(GameObject g) => g.activeInHierarchy && g.GetComponentInParent<Canvas>() is Canvas c && c.enabled;

    /// <summary>
    /// The first match in Engine.Objects wins. Gives null when no on-screen object of that name has
    /// a T.
    /// </summary>
    static T Control<T>(string name) where T : Component =>
        Engine.Objects.Where(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase) && OnScreen(g))
            .Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    static string Click(string name)
    {
        // If one name has both, the button is pressed and the toggle is left alone. A toggle is
        // flipped through isOn, which fires its onValueChanged.
        var button = Control<Button>(name);
        var toggle = Control<Toggle>(name);
        if (button != null) button.onClick.Invoke();
        else if (toggle != null) toggle.isOn = !toggle.isOn;
        else return $"no button {name} on the screen\n";
        return "";
    }

    static string Show()
    {
        var s = new StringBuilder();
        var scene = SceneManager.GetActiveScene();
        s.AppendLine($"scene {scene.buildIndex} {scene.name}, time scale {Time.timeScale}, cursor {(Cursor.visible ? "shown" : "hidden")} {Cursor.lockState}");
        foreach (var canvas in Engine.Objects.Select(g => g.GetComponent<Canvas>()).Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy))
        {
            var lines = new StringBuilder();
            // Objects are listed under their nearest canvas, so one inside a nested canvas appears
            // only in the inner section.
            foreach (var g in Engine.Objects.Where(g => g != canvas.gameObject && g.activeInHierarchy && g.GetComponentInParent<Canvas>() == canvas))
            {
                var text = g.GetComponent<Text>();
                string label = text != null && text.enabled ? text.text.Replace("\n", " ").Trim() : "";
                // Only the first kind that fits is printed, in this order: button, toggle, slider,
                // image with opacity above 0.01, then any other object with a non-empty label.
                if (g.GetComponent<Button>() != null) lines.AppendLine($"  button {g.name}: {label}");
                else if (g.GetComponent<Toggle>() is Toggle t) lines.AppendLine($"  toggle {g.name} {(t.isOn ? "on" : "off")}: {label}");
                else if (g.GetComponent<Slider>() is Slider slider) lines.AppendLine($"  slider {g.name} {slider.value:0.0}");
                else if (g.GetComponent<RawImage>() is RawImage image && image.enabled && image.color.a > 0.01f)
                    lines.AppendLine($"  image {g.name} (opacity {image.color.a:0.00}, scale {image.rectTransform.localScale.x:0.00})");
                else if (label.Length > 0) lines.AppendLine($"  {g.name}: {label}");
            }
            if (lines.Length > 0) s.Append($"[{canvas.name}]\n{lines}");
        }
        var cam = Camera.main;
        // The camera's parent is taken as the player. A camera without a parent skips the view
        // part.
        if (cam != null && cam.transform.parent != null)
        {
            var (yaw, pitch) = Angles(cam.transform.forward);
            var player = cam.transform.parent;
            bool lit = Engine.Objects.Any(g => g.name == "FlashlightLight" && g.activeInHierarchy);
            s.AppendLine($"player at {player.position}, turned {yaw:0}°, looking {Math.Abs(pitch):0}° {(pitch < 0 ? "up" : "down")}{(lit ? ", flashlight on" : "")}");
            s.AppendLine("in view:");
            foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponentInParent<Canvas>() == null && g.transform.parent != player
                         && (g.GetComponent<Renderer>() != null || g.GetComponent<Collider>() != null) && g.tag != "Terrain" && g.tag != "Player"))
            {
                var box = g.GetComponent<BoxCollider>();
                // For a box collider the distance goes to the box's middle, which is its center
                // offset turned by the object's rotation, not to the object's origin.
                var d = (box != null ? g.transform.position + g.transform.rotation * box.center : g.transform.position) - cam.transform.position;
                var (y, p) = Angles(d);
                // turn is brought into -180 to 180: yaw 350 and y 10 give (10 - 350 + 540) % 360 -
                // 180 = 20, so 20° right. look is positive when the object lies below the gaze.
                float turn = (y - yaw + 540) % 360 - 180, look = p - pitch;
                // Only things within 60° either side and within 30 m are listed.
                if (Math.Abs(turn) <= 60 && d.magnitude <= 30)
                    s.AppendLine($"  {g.name} {d.magnitude:0.0} m, {Math.Abs(turn):0}° {(turn < 0 ? "left" : "right")}, {Math.Abs(look):0}° {(look < 0 ? "up" : "down")}");
            }
        }
        // Gives one entry per clip that an active source reports as playing, so a source playing
        // two clips appears twice.
        var sounds = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AudioSource>()).Where(a => a != null)
            .SelectMany(a => a.Playing.Select(clip => $"{clip.name} ({a.name})"));
        s.AppendLine("sounds: " + string.Join(", ", sounds));
        // The mixer comes from the first Menu found. A parameter that was never set prints 0,
        // because GetFloat leaves its out value at the default.
        var mixer = Engine.Objects.Select(g => g.GetComponent<Menu>()).FirstOrDefault(m => m != null)?._mastmixer;
        if (mixer != null)
        {
            mixer.GetFloat("MusikVol", out var music);
            mixer.GetFloat("SoundEffectVoll", out var effects);
            s.AppendLine($"mixer: MusikVol {music}, SoundEffectVoll {effects}");
        }
        return s.ToString();
    }

    /// <summary>Turn (degrees right of north) and tilt (degrees down) of a direction.</summary>
    static (float yaw, float pitch) Angles(Vector3 d) =>
        ((float)(Math.Atan2(d.x, d.z) * 180 / Math.PI + 360) % 360, (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI));
}
