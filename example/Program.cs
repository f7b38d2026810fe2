// The host's part, where the Unity engine would stand: loads scenes, runs frames and delivers
// clicks and triggers, read as commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keyed by each loaded script's type name; every load command empties it first.
/// </summary>
public static class Program
{
    public static readonly Dictionary<string, MonoBehaviour> scene = new Dictionary<string, MonoBehaviour>();
    static bool quit;

    public static void Main()
    {
        // Application.Quit raises quitting, which ends both the read loop and any wait between
        // frames.
        Application.quitting += () => quit = true;
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A blank line is ignored. An unknown verb prints "not understood", and so does a
            // SystemException, such as a missing argument, a bad number, an unknown script or no
            // matching method.
            if (w.Length == 0 || Do(w, line)) return;
        }
        catch (SystemException) { }
        Console.WriteLine("not understood: " + line);
    }

    static bool Do(string[] w, string line)
    {
        switch (w[0])
        {
            case "load":
                // Dropping the old behaviours and pending calls stops the previous scene's Update,
                // Invoke and coroutines.
                Engine.Clear();
                scene.Clear();
                foreach (var name in w.Skip(1)) Load(name);
                return true;
            case "click":
                var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                // DeclaredOnly keeps inherited methods such as Invoke from matching.
                var script = scene.Values.First(s => s.GetType().GetMethod(w[1], flags) != null);
                // "click select_car 4" passes 4; a method without a parameter gets no argument.
                script.gameObject.SendMessage(w[1], w.Length > 2 ? int.Parse(w[2]) : null);
                return true;
            case "wait":
                // Seconds become rounded 60 Hz frames: wait 0.25 runs 15 frames of 1/60 s.
                for (var n = Math.Round(Number(w[1]) * 60); n > 0 && !quit; n--) Engine.Frame(1 / 60f);
                return true;
            case "enter":
                // The name between the first two double quotes keeps its spaces, as in "PoliceCar
                // (1)".
                var other = new GameObject(line.Split('"')[1]);
                scene[w[1]].gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
                return true;
            case "move":
                Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                return true;
            case "show":
                var o = Find(w[1]);
                Console.WriteLine(o.name + " " + o.transform.position + (o.activeSelf ? " on" : " off"));
                return true;
        }
        return false;
    }

    /// <summary>
    /// One object per script, and a new object named after each empty GameObject, Transform
    /// (array elements too) and component field.
    /// </summary>
    static void Load(string name)
    {
        var type = typeof(game_manager).Assembly.GetType(name, true);
        var script = (MonoBehaviour)new GameObject(name).AddComponent(type);
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Existing array slots get objects named after the field plus their index, as target0
            // and target1; a null array stays null, since Make has no case for arrays.
            if (f.GetValue(script) is Transform[] a)
                for (var i = 0; i < a.Length; i++) a[i] ??= new GameObject(f.Name + i).transform;
            else if (f.GetValue(script) == null && Make(f.Name, f.FieldType) is object made)
                f.SetValue(script, made);
        }
        scene[name] = script;
    }

    /// <summary>
    /// Fields of any other type get null and are left alone.
    /// </summary>
    static object Make(string name, Type type) =>
        type == typeof(GameObject) ? new GameObject(name)
        : type == typeof(Transform) ? new GameObject(name).transform
        : typeof(Component).IsAssignableFrom(type) ? new GameObject(name).AddComponent(type)
        : null;

    /// <summary>
    /// "enemy.target.0" takes element 0 of the enemy script's target array and returns that
    /// Transform's GameObject.
    /// </summary>
    static GameObject Find(string path)
    {
        var p = path.Split('.');
        object o = scene[p[0]];
        if (p.Length > 1) o = o.GetType().GetField(p[1]).GetValue(o);
        if (p.Length > 2) o = ((Array)o).GetValue(int.Parse(p[2]));
        return o as GameObject ?? ((Component)o).gameObject;
    }

    /// <summary>
    /// Invariant culture reads "1.9" the same under any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
