// Stand-in for the Unity engine (not the engine): the player loop, scenes, time, input and the log.
// Engine is the host's side of the stand-in: the start registers scenes, runs frames and feeds keys through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float time;
        }

        public const float FrameTime = 1f / 60;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<GameObject, bool> changed = new Dictionary<GameObject, bool>();
        public static readonly List<int> loadedScenes = new List<int>();
        public static bool quit;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly string[] Loop = { "Start", "FixedUpdate", "Update", "LateUpdate" };
        static readonly Dictionary<Type, MethodInfo[]> loops = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static int loading = -1, frame;

        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); changed.Clear(); loadedScenes.Clear(); scenes.Clear(); doomed.Clear(); routines.Clear();
            held.Clear(); pressed.Clear(); Physics2D.contacts.Clear();
            quit = false; frame = 0; Time.time = 0;
        }

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        public static void LoadScene(int index)
        {
            loading = index;
            int first = objects.Count;
            scenes[index]();
            loading = -1;
            loadedScenes.Add(index);
            foreach (var go in objects.GetRange(first, objects.Count - first)) Added(go);
        }

        internal static void UnloadScene(int index)
        {
            loadedScenes.Remove(index);
            doomed.AddRange(objects.FindAll(o => o.scene == index));
        }

        internal static int Scene(GameObject go) => objects.Contains(go) ? go.scene : loadedScenes[loadedScenes.Count - 1];

        /// <summary>Takes a built object out of the world so that it serves as a prefab.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) MakePrefab(child.gameObject);
        }

        internal static void Added(GameObject root)
        {
            if (loading >= 0 || !root.activeInHierarchy || !objects.Contains(root)) return;
            if (!root.awoken)
            {
                root.awoken = true;
                // Only Awake is sent here; Unity also sends OnEnable, and OnDisable when an object
                // is deactivated, which this stub never does.
                foreach (var component in root.components.ToArray()) Send(component, "Awake");
            }
            foreach (var child in root.transform.children) Added(child.gameObject);
        }

        public static IEnumerable<T> Live<T>()
        {
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (var component in go.components)
                        if (component is T found && !component.destroyed) yield return found;
        }

        internal static void Send(Component target, string message, object argument = null) =>
            Call(target, Method(target.GetType(), message), argument);

        static MethodInfo Method(Type type, string message)
        {
            if (!messages.TryGetValue((type, message), out var method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method;
        }

        static void Call(Component target, MethodInfo method, object argument = null)
        {
            try { method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        /// <summary>Runs one frame: Start, FixedUpdate, physics, Update, coroutines, LateUpdate, then the frame's destroys.</summary>
        public static void Frame()
        {
            frame++;
            // Each frame here lasts exactly FrameTime and FixedUpdate runs once per frame, whereas
            // Unity measures real time and runs FixedUpdate zero or more times per frame on its
            // own fixed step.
            Time.deltaTime = FrameTime;
            Time.time = frame * FrameTime;
            var live = new List<Component>(Live<Component>());
            var behaviours = new List<(MonoBehaviour behaviour, MethodInfo[] loop)>();
            foreach (var component in live)
                if (component is MonoBehaviour behaviour)
                {
                    var type = behaviour.GetType();
                    if (!loops.TryGetValue(type, out var loop)) loops[type] = loop = Array.ConvertAll(Loop, message => Method(type, message));
                    behaviours.Add((behaviour, loop));
                }
            for (int step = 0; step < Loop.Length; step++)
            {
                foreach (var (behaviour, loop) in behaviours)
                {
                    if (!Running(behaviour) || behaviour.started != step > 0) continue;
                    behaviour.started = true;
                    if (loop[step] != null) Call(behaviour, loop[step]);
                }
                if (step == 1) Physics2D.Step(live);
                if (step == 2)
                    foreach (var routine in routines.ToArray())
                        if (routine.frame <= frame && routine.time <= Time.time) Resume(routine);
            }
            routines.RemoveAll(r => !Running(r.owner));
            foreach (var go in doomed.ToArray()) Remove(go);
            doomed.Clear();
            pressed.Clear();
        }

        static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
            // Objects are marked destroyed without sending OnDestroy, which Unity would call.
            go.destroyed = true;
            foreach (var component in go.components) component.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            try { if (!Running(routine.owner) || !routine.steps.MoveNext()) return; }
            catch (Exception e) { Debug.LogError(e); return; }
            routine.frame = frame + 1;
            routine.time = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(routine);
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); held.Add(key); }

        public static void Release(KeyCode key) => held.Remove(key);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { A, D, H, J, K, L, S, W, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        /// <summary>
        /// Values jump straight to -1, 0 or 1, and any name other than Horizontal reads the
        /// vertical keys; Unity smooths its default axes and throws on an axis name that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal"
            ? Direction(KeyCode.D, KeyCode.RightArrow) - Direction(KeyCode.A, KeyCode.LeftArrow)
            : Direction(KeyCode.W, KeyCode.UpArrow) - Direction(KeyCode.S, KeyCode.DownArrow);

        static float Direction(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}
