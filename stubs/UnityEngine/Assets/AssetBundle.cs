// Stand-in for Unity's AssetBundle: reads the placeholder bundles (plain UTF-8 text, grammar below)
// into asset objects: prefab game objects with their components, audio clips, texts and textures.
//
// The placeholder bundle format, one line each:
//   - Every line is INDENT KIND NAME [REST]. Words are separated by one space. Names have no spaces.
//     Blank lines are skipped. A UTF-8 byte order mark is skipped.
//   - INDENT is two spaces per level. A line without indent is an asset of the bundle;
//     LoadAllAssets gives these in file order. A line one level deeper than a GameObject line
//     is a child game object of it, so it is a GameObject line too.
//   - Each KIND has its own form:
//       GameObject NAME
//       GameObject NAME : COMPONENT COMPONENT ...
//           A prefab, or a child object of one. Each COMPONENT is added in order.
//           COMPONENT is the name of a Component type: the simple name (AudioSource,
//           BoxCollider, SoundControl, ...) of an engine stand-in or a game script in any loaded
//           assembly, or the full name (UnityEngine.UI.Image) when the simple one is ambiguous.
//           Animation(CLIP SECONDS, CLIP SECONDS, ...) adds an Animation component. It holds
//           one clip for each CLIP (a name), with the length SECONDS.
//           BoxCollider(trigger) adds a BoxCollider that is a trigger (isTrigger).
//           Button(COMPONENT.METHOD, ...) adds a Button whose onClick calls each METHOD (public,
//           no parameters) of that COMPONENT on the same object, as wired in the inspector.
//       AudioClip NAME SECONDS
//       TextAsset NAME TEXT           TEXT is the rest of the line, as it is (it may be empty).
//       Texture2D NAME WIDTH HEIGHT
//   Numbers are written with a decimal point (12.5); WIDTH and HEIGHT are whole numbers.
//   Example:
//       GameObject elephant : Animation(defualt 1.0, touch 2.0) AudioSource SoundControl OriginalData
//         GameObject attack : BoxCollider
//       AudioClip s_bgmusic 12.5
//       TextAsset elephant_en The elephant is the largest land animal.
//       Texture2D c_elephant 256 256
// Prefab game objects are assets. They are not in the scene and get no messages, and scene loads
// leave them alone. Instantiate makes scene objects from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        readonly List<Object> assets = new List<Object>();
        /// <summary>Everything the bundle made (its assets and their animation clips), for Unload(true).</summary>
        readonly List<Object> made = new List<Object>();

        AssetBundle() { }

        /// <summary>Reads a bundle; on a malformed bundle it logs an error and returns null, as Unity does.</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var bundle = new AssetBundle();
            bool wasBuilding = Engine.buildingAssets;
            Engine.buildingAssets = true;
            try
            {
                bundle.Read(Encoding.UTF8.GetString(binary).TrimStart('\uFEFF'));
                return bundle;
            }
            catch (FormatException e)
            {
                foreach (Object o in bundle.made) DestroyImmediate(o, true);
                Debug.LogError("The AssetBundle could not be loaded: " + e.Message);
                return null;
            }
            finally
            {
                Engine.buildingAssets = wasBuilding;
            }
        }

        public Object[] LoadAllAssets()
        {
            CheckLoaded();
            return assets.ToArray();
        }

        /// <summary>Drops the bundle; with true its assets are destroyed too, otherwise they stay usable.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            CheckLoaded();
            if (unloadAllLoadedObjects)
                foreach (Object o in made) DestroyImmediate(o, true);
            DestroyImmediate(this);
        }

        void CheckLoaded()
        {
            if (destroyed) throw new NullReferenceException("The AssetBundle has been unloaded.");
        }

        // ---- reading ----
        void Read(string text)
        {
            string[] lines = text.Split('\n');
            var open = new List<GameObject>(); // open[d]: the last game object line at depth d
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                if (line.Trim().Length == 0) continue;
                try { ReadLine(line, open); }
                catch (FormatException e) { throw new FormatException("line " + (n + 1) + ": " + e.Message); }
            }
        }

        void ReadLine(string line, List<GameObject> open)
        {
            int spaces = 0;
            while (line[spaces] == ' ') spaces++;
            if (spaces % 2 != 0) throw new FormatException("indent by two spaces a level");
            int depth = spaces / 2;
            if (depth > open.Count) throw new FormatException("a child line needs a GameObject line one level above it");
            open.RemoveRange(depth, open.Count - depth);
            string rest = line.Substring(spaces);
            string kind = Word(ref rest);
            if (depth > 0 && kind != "GameObject") throw new FormatException("a child line must be a GameObject");
            string name = Word(ref rest);
            if (name.Length == 0) throw new FormatException(kind + " needs a name");
            switch (kind)
            {
                case "GameObject":
                    var go = new GameObject(name);
                    if (depth == 0) Add(go);
                    else go.transform.SetParent(open[depth - 1].transform, false);
                    open.Add(go);
                    if (rest.Length == 0) break;
                    if (Word(ref rest) != ":") throw new FormatException("components follow a ':'");
                    AddComponents(go, rest);
                    break;
                case "AudioClip":
                    Add(new AudioClip(name, Seconds(Word(ref rest))));
                    break;
                case "TextAsset":
                    Add(new TextAsset(name, rest));
                    rest = "";
                    break;
                case "Texture2D":
                    int width = Whole(Word(ref rest)), height = Whole(Word(ref rest));
                    Add(new Texture2D(width, height) { name = name });
                    break;
                default:
                    throw new FormatException("unknown asset kind '" + kind + "'");
            }
            if (kind != "GameObject" && rest.Length > 0) throw new FormatException("unexpected '" + rest + "'");
        }

        void Add(Object asset)
        {
            assets.Add(asset);
            made.Add(asset);
        }

        /// <summary>The word up to the next space; rest keeps what follows that one space.</summary>
        static string Word(ref string rest)
        {
            int space = rest.IndexOf(' ');
            string word = space < 0 ? rest : rest.Substring(0, space);
            rest = space < 0 ? "" : rest.Substring(space + 1);
            return word;
        }

        static float Seconds(string s)
        {
            float v;
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) || v < 0f)
                throw new FormatException("'" + s + "' is not a length in seconds");
            return v;
        }

        static int Whole(string s)
        {
            int v;
            if (!int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out v))
                throw new FormatException("'" + s + "' is not a whole number");
            return v;
        }

        void AddComponents(GameObject go, string list)
        {
            var clicks = new List<KeyValuePair<UI.Button, string>>();
            int i = 0;
            while (i < list.Length)
            {
                if (list[i] == ' ') { i++; continue; }
                int start = i;
                while (i < list.Length && list[i] != ' ' && list[i] != '(') i++;
                string typeName = list.Substring(start, i - start);
                string clips = null;
                if (i < list.Length && list[i] == '(')
                {
                    int close = list.IndexOf(')', i);
                    if (close < 0) throw new FormatException("a ')' is missing");
                    clips = list.Substring(i + 1, close - i - 1);
                    i = close + 1;
                }
                Component c = go.AddComponent(ComponentType(typeName));
                if (clips == "trigger" && c is Collider collider)
                {
                    collider.isTrigger = true;
                    clips = null;
                }
                if (clips != null && c is UI.Button button) clicks.Add(new KeyValuePair<UI.Button, string>(button, clips));
                else if (clips != null) AddClips(c as Animation ?? throw new FormatException(typeName + " takes no clip list"), clips);
            }
            foreach (var click in clicks) AddClickListeners(go, click.Key, click.Value);
        }

        static void AddClickListeners(GameObject go, UI.Button button, string calls)
        {
            foreach (string item in calls.Split(','))
            {
                string[] parts = item.Trim().Split('.');
                if (parts.Length != 2) throw new FormatException("a click is written COMPONENT.METHOD, not '" + item.Trim() + "'");
                Component target = go.GetComponent(ComponentType(parts[0]));
                MethodInfo method = target == null ? null : target.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (method == null) throw new FormatException("no method " + item.Trim() + " on " + go.name);
                button.onClick.AddListener((Events.UnityAction)Delegate.CreateDelegate(typeof(Events.UnityAction), target, method));
            }
        }

        void AddClips(Animation animation, string clips)
        {
            foreach (string item in clips.Split(','))
            {
                string[] parts = item.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                if (parts.Length != 2) throw new FormatException("a clip is written NAME SECONDS, not '" + item.Trim() + "'");
                var clip = new AnimationClip(parts[0], Seconds(parts[1]));
                made.Add(clip);
                animation.AddClip(clip, parts[0]);
            }
        }

        /// <summary>The one Component type of that simple or full name, in this assembly or any loaded one that uses it.</summary>
        static Type ComponentType(string name)
        {
            Type found;
            if (componentTypes.TryGetValue(name, out found)) return found;
            Assembly engine = typeof(Object).Assembly;
            string engineName = engine.GetName().Name;
            var matches = new List<Type>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || (a != engine && !a.GetReferencedAssemblies().Any(r => r.Name == engineName))) continue;
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && !t.IsAbstract && typeof(Component).IsAssignableFrom(t) && (t.Name == name || t.FullName == name))
                        matches.Add(t);
            }
            if (matches.Count == 0) throw new FormatException("no component type '" + name + "'");
            if (matches.Count > 1) throw new FormatException("'" + name + "' names several types: " + string.Join(", ", matches.Select(t => t.FullName)));
            componentTypes[name] = matches[0];
            return matches[0];
        }
    }
}
