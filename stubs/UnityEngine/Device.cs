// Stands in for the Unity engine: one running game (a phone), with all the state Unity keeps per game,
// and its frame loop. The static Unity APIs read the current device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Device
    {
        const float FrameTime = 1f / 40;
        public static Device Current { get; private set; }

        internal readonly List<GameObject> objects = new List<GameObject>();
        internal readonly List<GameObject> prefabs = new List<GameObject>();
        internal readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly HashSet<Object> pendingDestroy = new HashSet<Object>();
        internal readonly System.Random random;
        readonly string[] levels;
        readonly Action<string> buildScene;
        string pendingLevel;

        internal double time;
        internal float timeScale = 1, deltaTime;
        internal int frame;
        internal readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal Touch[] touches = new Touch[0];
        readonly Queue<Touch> touchesNext = new Queue<Touch>();
        internal TouchScreenKeyboard keyboard;
        bool typedThisFrame;
        internal List<GUI.Drawn> drawing = new List<GUI.Drawn>();
        Vector2? click;
        internal Vector2? clickNow;

        internal NetworkState net = new NetworkState();
        internal HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal Action onNextFrame;

        public string loadedLevelName { get; private set; }
        public int loadedLevel { get; private set; }
        /// <summary>How many levels this device has loaded.</summary>
        public int Loads { get; private set; }
        public bool Quit { get; internal set; }
        public int ScreenWidth = 1200, ScreenHeight = 675;
        /// <summary>What was drawn by the last frame's OnGUI pass.</summary>
        public IReadOnlyList<GUI.Drawn> Screen { get; private set; } = new List<GUI.Drawn>();
        public IEnumerable<GameObject> SceneObjects => objects.ToList();
        public IReadOnlyDictionary<string, object> Prefs => prefs;
        public bool KeyboardOpen => keyboard != null && keyboard.active;

        /// <summary>A device starts with level 0 of the build order; buildScene makes a level's objects.</summary>
        public Device(string[] levels, Action<string> buildScene, int seed = 1)
        {
            this.levels = levels;
            this.buildScene = buildScene;
            // A fixed seed makes every run give the same Random.Range values, while Unity seeds
            // its generator differently at each start.
            random = new System.Random(seed);
            Do(() => Load(levels[0]));
        }

        /// <summary>Runs an action with this device as the current one.</summary>
        public void Do(Action action)
        {
            var before = Current;
            Current = this;
            try { action(); }
            finally { Current = before; }
        }

        internal static void On(Device device, Action action)
        {
            if (device != null) device.Do(action);
        }

        public void PressKey(KeyCode key) => keysNext.Add(key);
        public void Click(Vector2 point) => click = point;
        public void Touch(Touch touch) => touchesNext.Enqueue(touch);

        public bool Type(string text)
        {
            if (!KeyboardOpen) return false;
            keyboard.text = text;
            typedThisFrame = true;
            return true;
        }

        internal void RequestLevel(string name) => pendingLevel = name;

        void Load(string name)
        {
            foreach (var go in objects.ToList())
                if (!go.keepOnLoad && (go.transform.parent == null || !go.transform.parent.gameObject.keepOnLoad)) go.DestroyNow();
            objects.RemoveAll(o => o.destroyed);
            prefabs.Clear();
            loadedLevelName = name;
            Loads++;
            loadedLevel = Array.IndexOf(levels, name);
            buildScene(name);
        }

        public void Frame()
        {
            if (Quit) return;
            Do(() =>
            {
                frame++;
                // Every frame advances game time by exactly 1/40 second times timeScale; in Unity
                // deltaTime follows the real time each frame took.
                deltaTime = FrameTime * timeScale;
                time += deltaTime;
                keysDown.Clear();
                keysDown.UnionWith(keysNext);
                keysNext.Clear();
                // At most one touch per frame, taken from the queue in order; Unity reports all
                // current touches in the same frame.
                touches = touchesNext.Count > 0 ? new[] { touchesNext.Dequeue() } : new Touch[0];
                clickNow = click;
                click = null;

                foreach (var b in Behaviours())
                    if (!b.started && b.enabled)
                    {
                        b.started = true;
                        b.Send("Start");
                    }
                var next = onNextFrame;
                onNextFrame = null;
                next?.Invoke();
                Physics.Step(this);
                foreach (var b in Behaviours())
                    if (b.started && b.enabled && !b.destroyed) b.Send("Update");
                foreach (var c in coroutines.ToList())
                    if (c.ReadyAt(frame, time)) c.Step();
                coroutines.RemoveAll(c => c.done);

                drawing = new List<GUI.Drawn>();
                GUI.color = Color.white;
                GUI.backgroundColor = Color.white;
                // OnGUI is sent once per frame here; Unity calls it several times a frame, once
                // for each GUI event such as layout, repaint and input.
                foreach (var b in Behaviours())
                    if (b.started && b.enabled && !b.destroyed) b.Send("OnGUI");
                Screen = drawing;
                clickNow = null;

                foreach (var o in pendingDestroy.ToList()) o.DestroyNow();
                pendingDestroy.Clear();
                objects.RemoveAll(o => o.destroyed);
                if (keyboard != null && keyboard.active && typedThisFrame)
                {
                    keyboard.active = false;
                    keyboard.done = true;
                }
                typedThisFrame = false;
                if (pendingLevel != null)
                {
                    var name = pendingLevel;
                    pendingLevel = null;
                    Load(name);
                }
            });
        }

        internal List<MonoBehaviour> Behaviours() =>
            objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Sends a message to every behaviour in the scene, as Unity does for network events.</summary>
        internal void Broadcast(string message, params object[] args)
        {
            Do(() =>
            {
                foreach (var b in Behaviours()) b.Send(message, args);
            });
        }
    }

    /// <summary>A running coroutine; it resumes after Update once its wait is over, never in the frame it waited.</summary>
    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        double resumeAt;
        int waitedInFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool ReadyAt(int frame, double time) =>
            !done && frame > waitedInFrame && time + 1e-7 >= resumeAt;

        internal void Step()
        {
            if (owner.destroyed || owner.gameObject.destroyed) { done = true; return; }
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { done = true; return; }
            var device = Device.Current;
            waitedInFrame = device.frame;
            resumeAt = routine.Current is WaitForSeconds w ? device.time + w.seconds : device.time;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var found)) return found;
            MethodInfo method = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return cache[(type, name)] = method;
        }

        /// <summary>Calls the message by name, public or not; a coroutine message is started as one.</summary>
        internal static void Send(this MonoBehaviour b, string name, params object[] args)
        {
            var method = Find(b.GetType(), name);
            if (method == null) return;
            var parameters = method.GetParameters().Length;
            try
            {
                var result = method.Invoke(b, parameters == 0 ? null : args.Take(parameters).ToArray());
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}
