// The host: plays the Unity player's part. It loads `home`, then reads commands, one a line, and
// turns them into frames, touches, keys, camera sightings and QR scans (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ZooHost
{
    /// <summary>
    /// Commands come from the file named by the first argument, or from standard input. Only
    /// non-empty environment variables are copied, so an empty one counts as unset. The result is
    /// always 0.
    /// </summary>
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        var settings = new Dictionary<string, string>();
        foreach (string key in new[] { "ZOO_DATA", "ZOO_LANGUAGE", "ZOO_DEVICE", "ZOO_NETWORK", "ZOO_LICENCE_SERVER" })
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable(key))) settings[key] = Environment.GetEnvironmentVariable(key);
        Run(input, Console.Out, settings);
        return 0;
    }

    /// <summary>Starts the game with the settings, then carries out each command until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output, IDictionary<string, string> settings)
    {
        // Output is set first so that anything printed during set-up reaches it. Configure and
        // SceneBuilder come before Boot, so the paths, language and Scenes.Build are in place when
        // "home" boots.
        Engine.Output = output;
        Configure(settings);
        Engine.SceneBuilder = Scenes.Build;
        Engine.Boot("home");
        string line;
        // Quitting is checked before each read, so no lines are read after the game quits. Lines
        // that are blank after trimming, or that start with #, are skipped.
        while (!Engine.quitting && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Execute(line);
        }
    }

    static void Configure(IDictionary<string, string> settings)
    {
        // FindAssets throws when no Assets/StreamingAssets is found, which stops the run before
        // anything boots.
        Application.dataPath = FindAssets();
        // A relative ZOO_DATA resolves against the working folder. CreateDirectory makes the
        // persistent folder whether or not the setting is given, and does nothing if it already
        // exists.
        if (settings.TryGetValue("ZOO_DATA", out string data)) Application.persistentDataPath = Path.GetFullPath(data);
        Directory.CreateDirectory(Application.persistentDataPath);
        if (settings.TryGetValue("ZOO_LANGUAGE", out string language))
            Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language, true);
        if (settings.TryGetValue("ZOO_DEVICE", out string device)) AndroidActivity.deviceId = device;
        // Only the exact value "none" makes the network unreachable; any other value keeps the
        // default.
        if (settings.TryGetValue("ZOO_NETWORK", out string network) && network == "none")
            Application.internetReachability = NetworkReachability.NotReachable;
        // The licence server: the one the setting names, else the loopback stand-in; never API.cs's own address.
        API.JXHOME = settings.TryGetValue("ZOO_LICENCE_SERVER", out string server) ? server : new LicenceServer().Url;
    }

    /// <summary>The repository's Assets folder, looked for upwards from the program and the working folder.</summary>
    static string FindAssets()
    {
        // The working folder is tried before the program's folder, and each search climbs parents
        // until GetDirectoryName returns null at the root. From /repo/bin/Debug it checks
        // /repo/bin/Debug, /repo/bin, then /repo, and returns /repo/Assets.
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets"))) return Path.Combine(dir, "Assets");
        throw new DirectoryNotFoundException("Assets/StreamingAssets not found above " + Directory.GetCurrentDirectory());
    }

    static void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // rest is everything after the command word, trimmed, so paths and scanned text may
        // contain spaces. Commands that read words[1] need that argument.
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "run":
                // The time is in seconds and is parsed with the invariant culture, so "run 1.5"
                // works whatever the machine's locale.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                // The key must be spelled exactly as a KeyCode member, because Enum.Parse is
                // called without ignoring case. The press is followed by two frames.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame();
                Engine.Frame();
                break;
            case "click":
                // Find prints "no object" and returns null when the path matches nothing, so the
                // pattern match skips the click.
                if (Find(rest) is GameObject clicked)
                {
                    UnityEngine.EventSystems.ExecuteEvents.Click(clicked);
                    Engine.Frame();
                }
                break;
            case "tap":
                if (Find(rest) is GameObject tapped)
                {
                    FingerGestures.Tap(tapped);
                    Engine.Run(2 * Engine.FrameTime);
                }
                break;
            case "drag":
                if (Find(words[1]) is GameObject dragged)
                {
                    var delta = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                    // UI objects, which have a RectTransform, are dragged through the event system
                    // over six frames. Other objects go through FingerGestures for 4 frames plus
                    // one per 20 units of distance, rounded up. For a delta of (30, 40) the
                    // magnitude is 50, ceil(2.5) is 3, so the drag runs 7 frames.
                    if (dragged.transform is RectTransform)
                    {
                        UnityEngine.EventSystems.ExecuteEvents.Drag(dragged, delta);
                        Engine.Run(6 * Engine.FrameTime);
                    }
                    else
                    {
                        FingerGestures.Drag(dragged, delta);
                        Engine.Run((4 + Mathf.CeilToInt(delta.magnitude / 20f)) * Engine.FrameTime);
                    }
                }
                break;
            case "swipe":
                FingerGestures.Swipe((FingerGestures.SwipeDirection)Enum.Parse(typeof(FingerGestures.SwipeDirection), words[1]));
                Engine.Run(2 * Engine.FrameTime);
                break;
            case "card":
                // "card NAME found" shows the card; any other third word marks it as lost.
                Vuforia.TrackerManager.SeeCard(words[1], words[2] == "found");
                Engine.Frame();
                break;
            case "scan":
                EasyCodeScanner.Decode(rest);
                Engine.Frame();
                break;
            case "type":
                // The text is what follows the path, so "type Canvas/Field hello world" sets
                // "hello world". No frame is run afterwards.
                if (Find(words[1]) is GameObject field) field.GetComponent<UnityEngine.UI.InputField>().text = rest.Substring(words[1].Length).Trim();
                break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All()) Engine.Print("pref " + kv.Key + " = " + kv.Value.Substring(2));
                break;
            case "show":
                if (Find(rest) is GameObject shown) Show(shown.transform, "");
                break;
            default:
                Engine.Print("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>The object at a path Root/Child/..., inactive ones included; says so when there is none.</summary>
    static GameObject Find(string path)
    {
        // The path is split at the first slash only, so "Canvas/MainUI/Home" gives the root
        // "Canvas" and "MainUI/Home" for Transform.Find. Roots with the same name are tried in
        // order, and the first one that holds the rest of the path wins.
        string[] parts = path.Split(new[] { '/' }, 2);
        foreach (GameObject root in Engine.Roots())
        {
            if (root.name != parts[0]) continue;
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        Engine.Print("no object " + path);
        return null;
    }

    static void Show(Transform t, string indent)
    {
        // Each object prints one line, indented two spaces per level, then its children
        // depth-first. The line shows its own active flag, not whether its parents are active,
        // plus the text, the sprite name and the clip name when present.
        var parts = new List<string> { indent + t.name, t.gameObject.activeSelf ? "active" : "inactive" };
        if (t.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text text) parts.Add("text=\"" + text.text + "\"");
        if (t.GetComponent<UnityEngine.UI.Image>() is UnityEngine.UI.Image image && image.sprite != null) parts.Add("sprite=" + image.sprite.name);
        if (t.GetComponent<AudioSource>() is AudioSource audio && audio.clip != null) parts.Add("clip=" + audio.clip.name);
        Engine.Print(string.Join(" ", parts));
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
