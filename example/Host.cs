// The host: does the engine's part here. It registers the scenes that Scenes builds, starts in
// MainMenu and runs the typed commands, one a line, printing what they show.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 0.02f;
    /// <summary>
    /// These are the only names that press, hold, release and axis accept. Any other name is
    /// refused with this list and never reaches Input.
    /// </summary>
    static readonly string[] buttons = { "Fire1", "Fire2", "Submit", "Cancel" };
    static readonly string[] axes = { "Horizontal", "Vertical" };

    public static bool Quit { get; private set; }

    /// <summary>
    /// This runs before Host is first used, so every scene is registered before Start loads
    /// MainMenu. The invariant culture makes float.Parse read a dot as the decimal point, and makes
    /// Show print numbers the same way on every machine.
    /// </summary>
    static Host()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.AddScene("MainMenu", Scenes.MainMenu);
        SceneManager.AddScene("Garage", Scenes.Garage);
        // Each level is built together with its successor: Level1 goes on to Level2, and Level2
        // goes back to MainMenu.
        SceneManager.AddScene("Level1", () => Scenes.Level("Level1", "Level2"));
        SceneManager.AddScene("Level2", () => Scenes.Level("Level2", "MainMenu"));
        // Setting Quit ends Main's read loop and cuts short any wait that is still running.
        Application.quitting += () => Quit = true;
    }

    // A blank engine with MainMenu loaded; a seed makes the game's random picks repeatable.
    public static void Start(int? seed = null)
    {
        // Reset runs first, so the MainMenu objects loaded below are the only ones. Quit is
        // cleared so that an earlier quit does not stop the new run.
        Engine.Reset();
        Quit = false;
        if (seed.HasValue) Random.InitState(seed.Value);
        Application.LoadLevel("MainMenu");
    }

    static void Main()
    {
        Start();
        string line;
        // The loop stops at the end of input or once the game has quit. A command with an empty
        // result prints nothing.
        while (!Quit && (line = System.Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output.Length > 0) System.Console.WriteLine(output);
        }
    }

    public static string Run(string line)
    {
        // Splitting on spaces means that no command can name an object whose name contains a
        // space, such as Main Camera.
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "load":
                    if (!SceneManager.HasScene(words[1])) return $"no scene {words[1]}";
                    Application.LoadLevel(words[1]);
                    return "";
                case "wait":
                    // Example: wait 1 gives 1 / 0.02 = 50 frames. wait 0.01 gives 0.5, which
                    // Math.Round takes to the even 0, so no frame runs.
                    int frames = (int)System.Math.Round(float.Parse(words[1]) / FrameTime);
                    for (int i = 0; i < frames && !Quit; i++) Engine.RunFrame(FrameTime);
                    return "";
                case "press":
                case "hold":
                case "release":
                    if (!buttons.Contains(words[1])) return $"no button {words[1]}; buttons: {string.Join(", ", buttons)}";
                    // A press is down for the next frame only. A hold is down once and then held
                    // until release removes it.
                    if (words[0] == "press") Input.Press(words[1]);
                    else Input.Hold(words[1], words[0] == "hold");
                    return "";
                case "axis":
                    if (!axes.Contains(words[1])) return $"no axis {words[1]}; axes: {string.Join(", ", axes)}";
                    // Values are clamped to the range -1 to 1, so axis Horizontal 3 sets 1.
                    Input.SetAxis(words[1], System.Math.Clamp(float.Parse(words[2]), -1f, 1f));
                    return "";
                case "click":
                    return Click(Find(words[1]), words[2]);
                case "toggle":
                    var toggle = Find(words[1]).GetComponent<Toggle>();
                    if (toggle == null || (words[2] != "on" && words[2] != "off")) return $"no toggle {words[1]} to turn {words[2]}";
                    toggle.isOn = words[2] == "on";
                    return "";
                case "hit":
                    Engine.Hit(Find(words[1]), words[2], float.Parse(words[3]));
                    return "";
                case "enter":
                    Engine.Enter(Find(words[1]), words[2]);
                    return "";
                case "exit":
                    return Engine.Exit(Find(words[1]), words[2]) ? "" : $"no {words[2]} in {words[1]}";
                case "show":
                    return Show();
                default:
                    return $"unknown command {words[0]}; commands: load, wait, press, hold, release, axis, click, toggle, hit, enter, exit, show";
            }
        }
        catch (System.Exception e) when (e is System.IndexOutOfRangeException || e is System.FormatException)
        {
            return $"cannot read '{line}'";
        }
        catch (MissingObject e)
        {
            return $"no active object {e.Message}";
        }
    }

    class MissingObject : System.Exception
    {
        public MissingObject(string name) : base(name) { }
    }

    /// <summary>
    /// A null from GameObject.Find becomes MissingObject, which Run reports by name.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new MissingObject(name);

    // A UI button: the public method, without parameters, of a behaviour on the object.
    static string Click(GameObject target, string method)
    {
        // Behaviours are tried in component order, and only the first one with a public
        // parameterless instance method of that name is called. An exception from that method
        // arrives wrapped in TargetInvocationException and is reported by its inner message.
        foreach (var b in target.GetComponents<MonoBehaviour>())
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, System.Type.EmptyTypes);
            if (m == null) continue;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                return $"{target.name}.{method}: {e.InnerException.Message}";
            }
            return "";
        }
        return $"no button {method} on {target.name}";
    }

    static string Show()
    {
        var lines = new List<string>();
        // Each object gets one line: its name, then what each shown component displays in
        // component order, then its scale if that is not one.
        foreach (var go in Object.FindObjectsOfType<GameObject>())
        {
            var shown = new List<string>();
            foreach (var c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t: shown.Add($"\"{t.text}\""); break;
                    case Slider s: shown.Add($"slider {s.value:F1}"); break;
                    case Toggle t: shown.Add(t.isOn ? "on" : "off"); break;
                    case Image i: shown.Add($"image {(i.sprite ? i.sprite.name : "none")} {i.color}"); break;
                    case MeshRenderer r: shown.Add($"paint {r.materials[0].color}"); break;
                    case Rigidbody _: shown.Add($"at {go.transform.position}"); break;
                    case Camera cam: shown.Add($"camera at {go.transform.localPosition}, field of view {cam.fieldOfView}"); break;
                }
            }
            if (go.transform.localScale != Vector3.one) shown.Add($"scale {go.transform.localScale}");
            lines.Add(shown.Count == 0 ? go.name : $"{go.name}: {string.Join(", ", shown)}");
        }
        // After the objects come the time scale and volume, then every saved preference in ordinal
        // key order, as PlayerPrefs keeps them.
        lines.Add($"time scale {Time.timeScale:F2}, volume {AudioListener.volume:F1}");
        lines.AddRange(PlayerPrefs.All.Select(p => $"{p.Key}={p.Value}"));
        return string.Join("\n", lines);
    }
}
