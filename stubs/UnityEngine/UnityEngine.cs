// Stand-in for the Unity engine, which cannot be had here. It holds only the members that the game's
// scripts, the example and the tests call, and does their work for real: frames, Start and Update,
// Invoke and coroutines on scaled time (or real time for WaitForSecondsRealtime), vector and
// rotation maths, PlayerPrefs in a file. What the player would see or hear is printed, one line a
// change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's calls: one frame of a given length, and dropping the scene's objects and its
    /// console's messages.
    /// </summary>
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(), fresh = new List<MonoBehaviour>();
        static readonly List<(double due, bool real, Action run)> pending = new List<(double, bool, Action)>();
        static readonly HashSet<string> logged = new HashSet<string>();
        static double now, real;

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            real += seconds;
            foreach (var b in fresh.ToArray())
            {
                fresh.Remove(b);
                Call(b, "Start");
            }
            foreach (var b in behaviours.ToArray())
                if (b.gameObject.activeSelf) Call(b, "Update");
            Predicate<(double due, bool real, Action run)> due = p => p.due <= (p.real ? real : now) + 1e-6;
            var runs = pending.FindAll(due).OrderBy(p => p.due).ToList();
            pending.RemoveAll(due);
            foreach (var p in runs) p.run();
        }

        public static void Clear()
        {
            behaviours.Clear();
            fresh.Clear();
            pending.Clear();
            logged.Clear();
        }

        internal static void Add(MonoBehaviour b)
        {
            behaviours.Add(b);
            fresh.Add(b);
        }

        internal static void Later(float seconds, Action run, bool unscaled = false) =>
            pending.Add(((unscaled ? real : now) + seconds, unscaled, run));

        /// <summary>
        /// Runs a coroutine to its next yield, and queues the rest by what it yields, unless its
        /// behaviour has stopped its coroutines since it started.
        /// </summary>
        internal static void Step(IEnumerator routine, MonoBehaviour owner, int stops) => Run(routine.GetType().Name, () =>
        {
            if (owner.stops != stops || !routine.MoveNext()) return;
            Action rest = () => Step(routine, owner, stops);
            if (routine.Current is WaitForSeconds w) Later(w.seconds, rest);
            else if (routine.Current is WaitForSecondsRealtime r) Later(r.seconds, rest, true);
            else pending.Add((double.NegativeInfinity, false, rest));
        });

        /// <summary>Calls a method by name, private ones too, with or without its one argument.</summary>
        internal static void Call(object target, string name, object arg = null)
        {
            var m = target.GetType().GetMethod(name, Any);
            if (m != null) Run(target.GetType().Name + "." + name, () => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        /// <summary>Prints an exception from game code, as the engine's console would, and goes on.</summary>
        static void Run(string where, Action run)
        {
            try { run(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t) e = t.InnerException;
                Log(e.GetType().Name + " in " + where + ": " + e.Message);
            }
        }

        internal static void Show(string line) => Console.WriteLine(line);

        /// <summary>Prints each distinct message once a scene, as the console's Collapse does.</summary>
        internal static void Log(string message)
        {
            if (logged.Add(message)) Show("log: " + message);
        }
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        bool active = true, set;
        public string name;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;

        /// <summary>The first call, and each change after it, prints a line.</summary>
        public void SetActive(bool value)
        {
            if (set && value == active) return;
            set = true;
            active = value;
            Engine.Show(name + (value ? " on" : " off"));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Add(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray()) Engine.Call(c, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Collider : Component { }

    public class AudioClip { }

    public class AudioSource : Component
    {
        bool muted;
        public bool mute
        {
            get => muted;
            set
            {
                if (value != muted) Engine.Show(gameObject.name + (value ? " muted" : " unmuted"));
                muted = value;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Calls the method after that much scaled time, once per call.</summary>
        public void Invoke(string methodName, float time) => Engine.Later(time, () => Engine.Call(this, methodName));

        internal int stops;

        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine, this, stops);

        public void StopAllCoroutines() => stops++;

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Waits on real time, so time scale 0 does not hold it back.</summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message + "");
    }

    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; internal set; }

        /// <summary>0 stops Invoke and WaitForSeconds, not Update.</summary>
        public static float timeScale
        {
            get => scale;
            set
            {
                if (value != scale) Engine.Show("time scale " + value);
                scale = value;
            }
        }
    }

    public static class AudioListener
    {
        static float level = 1;
        public static float volume
        {
            get => level;
            set
            {
                if (value != level) Engine.Show("volume " + value);
                level = value;
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static event Action quitting;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Engine.Show("scene " + index + " loaded");
        }

        public static void Quit()
        {
            Engine.Show("game quits");
            quitting?.Invoke();
        }
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working folder: Save writes it, the first read loads it.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints => ints ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Ints[key] = value;

        public static int GetInt(string key) => Ints.TryGetValue(key, out var value) ? value : 0;

        public static void Save() => File.WriteAllLines(file, Ints.Select(p => p.Key + "=" + p.Value));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        float Length() => (float)Math.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized
        {
            get
            {
                var n = Length();
                return n > 1e-5f ? new Vector3(x / n, y / n, z / n) : new Vector3();
            }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).Length() < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";

        public static float Distance(Vector3 a, Vector3 b) => (a - b).Length();

        /// <summary>Steps at most maxDistanceDelta toward target, and returns target itself within one step.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var n = d.Length();
            if (n <= maxDistanceDelta || n == 0) return target;
            var f = maxDistanceDelta / n;
            return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns +Z to forward, with up = Y: yaw about Y, then pitch about X.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward == new Vector3()) return identity;
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            double cy = Math.Cos(yaw), sy = Math.Sin(yaw), cp = Math.Cos(pitch), sp = Math.Sin(pitch);
            return new Quaternion((float)(cy * sp), (float)(sy * cp), (float)(-sy * sp), (float)(cy * cp));
        }

        /// <summary>Blends along the shorter way with t clamped to 0..1, and normalises.</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            var q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
                a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
            var n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;
        public string text
        {
            get => value;
            set
            {
                if (value != this.value) Engine.Show(gameObject.name + " \"" + value + "\"");
                this.value = value;
            }
        }
    }
}
