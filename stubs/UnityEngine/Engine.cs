// Stand-in for the Unity player's loop: the host (example/) drives it. It keeps the scene's objects,
// calls the script messages, runs coroutines and Invoke, destroys at the end of the frame and loads
// scenes, and prints what the player shows (scene, log, exception, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Where the printed lines go.</summary>
        public static TextWriter Output = Console.Out;
        /// <summary>Builds the named scene's objects; the host sets it.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>One frame of game time.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Action> frameActions = new List<Action>();
        internal static bool building, buildingAssets;
        /// <summary>Set by Application.Quit; the host stops.</summary>
        public static bool quitting;
        internal static float time;
        internal static int frameCount;
        internal static string sceneName = "";
        static string pendingScene;
        static AsyncOperation pendingLoad;

        public static void Print(string line) { Output.WriteLine(line); }

        /// <summary>The scene's root objects, those kept between scenes included.</summary>
        public static GameObject[] Roots() { return objects.Where(go => go.transform.parent == null).ToArray(); }

        /// <summary>Loads a scene at once (the first scene of a run).</summary>
        public static void Boot(string scene) { LoadNow(scene); }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Game time advances by exactly FrameTime every frame, unlike Unity, where the length
            // of each frame follows real time.
            time += FrameTime;
            Input.NewFrame();
            // Frame actions run first, before Start and FixedUpdate. These include the box-contact
            // checks that send OnTriggerEnter and OnCollisionEnter2D. Unity sends those messages
            // after FixedUpdate, in its physics step.
            foreach (Action a in frameActions.ToArray()) Guard("frame", a);
            foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; StartBehaviour(b); }
            // FixedUpdate runs exactly once per frame, always just before Update. Unity runs it
            // zero or more times a frame to keep its fixed timestep.
            foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate", null, false);
            foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "Update", null, false);
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "LateUpdate", null, false);
            foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "OnGUI", null, false);
            RunCoroutines(true);
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= time + 0.0001f) { destroyQueue.Remove(d); Object.DestroyImmediate(d.Key); }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b && !b.destroyed && b.awoken && b.enabled) list.Add(b);
            return list;
        }

        static void StartBehaviour(MonoBehaviour b)
        {
            MethodInfo m = FindMethod(b.GetType(), "Start", 0);
            if (m == null) return;
            object result = Invoke(b, m, null);
            if (result is IEnumerator routine) StartCoroutine(b, routine, "Start");
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(string scene)
        {
            pendingScene = scene;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        static void LoadNow(string scene)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad) go.DestroyNow();
            sceneName = scene;
            Print("scene " + scene);
            int first = objects.Count;
            building = true;
            try { SceneBuilder?.Invoke(scene); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) if (!c.awoken) Wake(c);
            if (pendingLoad != null) { pendingLoad.isDone = true; pendingLoad = null; }
        }

        /// <summary>Sets up a game object with its components as a scene file does: fields first, Awake after.</summary>
        public static void Build(Action setUp)
        {
            bool was = building;
            building = true;
            int first = objects.Count;
            try { setUp(); }
            finally { building = was; }
            if (was) return;
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) if (!c.awoken) Wake(c);
        }

        // ---- lifecycle ----
        internal static void Wake(Component c)
        {
            if (c.destroyed || c.awoken) return;
            c.awoken = true;
            Call(c, "Awake", null, false);
            if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                Call(c, "OnEnable", null, false);
        }

        internal static void Disable(Component c)
        {
            if (c.awoken && !c.destroyed && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable", null, false);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isAsset || building) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            var all = new List<GameObject>();
            Subtree(go, all);
            foreach (GameObject g in all)
            {
                if (g != go && !g.activeSelf) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (now)
                    {
                        if (!g.activeInHierarchy) continue;
                        if (!c.awoken) Wake(c);
                        else if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable", null, false);
                    }
                    else
                    {
                        Disable(c);
                        StopAll(c as MonoBehaviour);
                    }
                }
            }
        }

        static void Subtree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            if (!go.activeSelf && all.Count > 1) return;
            foreach (Transform t in go.transform.children.ToArray()) Subtree(t.gameObject, all);
        }

        internal static void QueueDestroy(Object obj, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The method of that name on the type or its bases; params -1 takes any count.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters)) { found = m; break; }
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls a message by name, with the argument if the method takes one; false if there is none.</summary>
        internal static bool Call(Component c, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(c.GetType(), name, -1);
            if (m == null) return false;
            int n = m.GetParameters().Length;
            if (n > 1) return false;
            object[] args = n == 0 ? null : new[] { withArg ? arg : DefaultArg(m) };
            object result = Invoke(c, m, args);
            if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine, name);
            return true;
        }

        static object DefaultArg(MethodInfo m)
        {
            Type t = m.GetParameters()[0].ParameterType;
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(m.DeclaringType.Name + "." + m.Name, e.InnerException); }
            catch (ArgumentException e) { Report(m.DeclaringType.Name + "." + m.Name, e); }
            return null;
        }

        /// <summary>Runs a callback as the player runs script code: an exception is printed and the frame goes on.</summary>
        public static void Guard(string where, Action action)
        {
            try { action(); }
            catch (Exception e) { Report(where, e); }
        }

        /// <summary>
        /// A script exception becomes one printed line giving its type, its message and where it
        /// came from. Unity instead makes a console entry with a stack trace. The frame goes on
        /// either way.
        /// </summary>
        static void Report(string where, Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Print("exception " + e.GetType().Name + ": " + e.Message + " (" + where + ")");
        }

        /// <summary>Calls OnApplicationQuit/Pause/Focus in the forms the scripts declare.</summary>
        public static void SendToAll(string message, bool value)
        {
            foreach (MonoBehaviour b in Live()) Call(b, message, value, true);
        }

        // ---- invoke ----
        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(i => i.at).ToArray())
            {
                if (!invokes.Contains(i) || i.at > time + 0.0001f) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                if (!Call(i.owner, i.method, null, false))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = owner, methodName = name };
            co.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToArray()) c.Finish();
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            if ((object)owner == null) return;
            StopCoroutines(owner, c => true);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Ready(c, endOfFrame)) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (c.frame >= frameCount) return false;
            if (w is WaitForSeconds s) return time + 0.0001f >= c.since + s.seconds;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction y) return !y.keepWaiting;
            return true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(c.owner.GetType().Name + " coroutine", e);
                    c.Finish();
                    return;
                }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.Finish(); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitFor = y;
                c.frame = frameCount;
                c.since = time;
                return;
            }
        }
    }
}
