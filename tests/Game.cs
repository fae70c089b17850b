using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// One run of the game through the host, in an assembly load context of its own, so that every
/// run starts with fresh statics as a new start of the app does. Between commands a test may run
/// its own code on the game's types (Static, SetStatic).
/// </summary>
sealed class Game
{
    sealed class Context : AssemblyLoadContext
    {
        public Context() : base(true) { }
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return File.Exists(path) && name.Name != "System.Runtime" ? LoadFromAssemblyPath(path) : null;
        }
    }

    sealed class Script : TextReader
    {
        public readonly Queue<object> steps = new Queue<object>();
        public override string ReadLine()
        {
            while (steps.Count > 0)
            {
                object step = steps.Dequeue();
                if (step is string line) return line;
                ((Action)step)();
            }
            return null;
        }
    }

    readonly Context context = new Context();
    readonly Script script = new Script();
    readonly Dictionary<string, string> settings = new Dictionary<string, string>();
    readonly StringWriter output = new StringWriter();
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "zoo-test-" + Guid.NewGuid().ToString("N"));

    public Game(string language = "English", string device = "device-1")
    {
        settings["ZOO_DATA"] = DataFolder;
        settings["ZOO_LANGUAGE"] = language;
        settings["ZOO_DEVICE"] = device;
    }

    public Game Setting(string key, string value) { settings[key] = value; return this; }
    /// <summary>Queues host commands, one a line.</summary>
    public Game Do(string commands) { foreach (string l in commands.Split('\n')) script.steps.Enqueue(l.Trim()); return this; }
    /// <summary>Queues the test's own code, run between commands.</summary>
    public Game Then(Action action) { script.steps.Enqueue(action); return this; }

    /// <summary>Runs the queued commands and returns everything the host printed.</summary>
    public string Run()
    {
        Type host = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "example.dll")).GetType("ZooHost");
        host.GetMethod("Run").Invoke(null, new object[] { script, output, settings });
        return output.ToString();
    }

    public Type Type(string name)
    {
        foreach (Assembly a in context.Assemblies)
            if (a.GetType(name) is Type t) return t;
        throw new ArgumentException("no type " + name);
    }

    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
    public object Static(string type, string member) { return Type(type).GetField(member, All).GetValue(null); }
    public void SetStatic(string type, string member, object value) { Type(type).GetField(member, All).SetValue(null, value); }
    public object Call(string type, string method, params object[] args) { return Type(type).GetMethod(method, All, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(null, args); }

    /// <summary>The command that shows the game's message box.</summary>
    public const string Message = "show ~ME~/~MeMessageBox/MessageBox";

    /// <summary>The active game object at the path in the game's run, as GameObject.Find gives it (null if none).</summary>
    public static dynamic Find(Game game, string path) { return game.Call("UnityEngine.GameObject", "Find", path); }

    /// <summary>Whether a Messenger listener in the game's run still calls into the given script.</summary>
    public static bool Hears(Game game, object script)
    {
        foreach (System.Collections.DictionaryEntry e in (System.Collections.IDictionary)game.Static("Messenger", "eventTable"))
            if (Array.Exists(((Delegate)e.Value).GetInvocationList(), d => d.Target == script)) return true;
        return false;
    }

    /// <summary>A user's run, in main: home (with the commands given there), then its main button; the
    /// walkthrough of the first visit was seen before.</summary>
    public static Game Enter(string language = "English", string atHome = "")
    {
        var game = new Game(language);
        return game.Do("run 0.5\n" + atHome).Then(() => game.SetStatic("API", "isLearned_Main", true))
            .Do("click Canvas/Menu_" + (language == "English" ? "en" : "de") + "/main\nrun 1");
    }
}
