// Stand-in for the Unity engine: the frame loop that the host drives, with time, input, player
// prefs, scene loading and quitting. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    const double frameSeconds = 0.02, slack = 1e-6;
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Routine> routines = new List<Routine>();
    internal static readonly List<Pending> invokes = new List<Pending>();
    static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
    internal static double now;
    internal static bool inFrame;
    static int frame;

    internal class Routine { internal MonoBehaviour owner; internal string name; internal IEnumerator steps; internal double until; internal int frame; }

    internal class Pending { internal MonoBehaviour owner; internal string method; internal double due; internal float repeat; }

    /// <summary>Runs one frame of 0.02 s: Awake, Start, FixedUpdate and the rigidbody step, Update, Invokes, coroutines.</summary>
    public static void Frame()
    {
        inFrame = true;
        frame++;
        // Unlike Unity, deltaTime here is always 0.02 times timeScale, and FixedUpdate runs once
        // per frame. Unity follows real frame time and may run FixedUpdate zero or several times
        // in a frame.
        Time.deltaTime = (float)frameSeconds * Time.timeScale;
        now += frameSeconds * Time.timeScale;
        foreach (var b in Behaviours()) if (!b.awoken && Live(b)) Awake(b);
        foreach (var b in Behaviours())
            if (b.awoken && !b.started && Live(b))
            {
                b.started = true;
                Call(b, "Start");
            }
        if (Time.timeScale > 0)
        {
            foreach (var b in Behaviours()) if (Live(b)) Call(b, "FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToList())
                body.transform.position += body.velocity * (float)frameSeconds;
        }
        foreach (var b in Behaviours()) if (Live(b)) Call(b, "Update");
        foreach (var p in invokes.ToList())
            if (now >= p.due - slack && Live(p.owner) && invokes.Contains(p))
            {
                if (p.repeat < 0) invokes.Remove(p);
                else p.due += p.repeat;
                Call(p.owner, p.method);
            }
        foreach (var r in routines.ToList())
            if (r.frame < frame && now >= r.until - slack && Live(r.owner) && routines.Contains(r)) Step(r);
        Input.EndFrame();
        inFrame = false;
        SceneManager.LoadPending();
    }

    internal static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

    static bool Live(Component c) => c.gameObject.activeInHierarchy;

    static void Awake(MonoBehaviour b)
    {
        b.awoken = true;
        Call(b, "Awake");
    }

    internal static void Wake(GameObject root)
    {
        foreach (var b in root.GetComponents<MonoBehaviour>()) if (!b.awoken && Live(b)) Awake(b);
        foreach (var child in root.transform.children.ToList()) Wake(child.gameObject);
    }

    /// <summary>Calls a method found by name, private ones too; an exception is printed and play goes on.</summary>
    internal static object Call(MonoBehaviour b, string method, params object[] args)
    {
        var info = Find(b, method, args.Length);
        return info == null ? null : Guard(() => info.Invoke(b, args));
    }

    static MethodInfo Find(MonoBehaviour b, string method, int count)
    {
        var key = (b.GetType(), method, count);
        if (!methods.TryGetValue(key, out var info))
            methods[key] = info = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == count);
        return info;
    }

    static object Guard(Func<object> action)
    {
        try
        {
            return action();
        }
        catch (Exception e)
        {
            e = (e as TargetInvocationException)?.InnerException ?? e;
            Console.WriteLine($"{e.GetType().Name}: {e.Message}");
            return null;
        }
    }

    internal static bool SendAll(GameObject target, string method, object[] args)
    {
        bool received = false;
        foreach (var b in target.GetComponents<MonoBehaviour>())
            if (Live(b) && Find(b, method, args.Length) != null)
            {
                received = true;
                Call(b, method, args);
            }
        return received;
    }

    internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator steps)
    {
        if (steps == null) return;
        var routine = new Routine { owner = owner, name = name, steps = steps };
        routines.Add(routine);
        Step(routine);
    }

    static void Step(Routine r)
    {
        if (!(bool)(Guard(() => r.steps.MoveNext()) ?? false))
        {
            routines.Remove(r);
            return;
        }
        r.frame = frame;
        // Only WaitForSeconds delays a coroutine here, and any other yielded value resumes it on
        // the next frame. Unity instead honours instructions such as WaitUntil or
        // WaitForEndOfFrame.
        r.until = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
    }

    internal static void Remove(GameObject gameObject)
    {
        gameObject.transform.parent = null;
        Drop(gameObject);
    }

    static void Drop(GameObject gameObject)
    {
        gameObject.destroyed = true;
        objects.Remove(gameObject);
        routines.RemoveAll(r => r.owner.gameObject == gameObject);
        invokes.RemoveAll(p => p.owner.gameObject == gameObject);
        foreach (var child in gameObject.transform.children) Drop(child.gameObject);
    }

    internal static void Clear()
    {
        foreach (var o in objects) o.destroyed = true;
        objects.Clear();
        routines.Clear();
        invokes.Clear();
    }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time => (float)Engine.now;
    public static float timeScale { get; set; } = 1;
}

/// <summary>
/// Only A and D exist here, while Unity's KeyCode has a value for every key.
/// </summary>
public enum KeyCode { A, D }

/// <summary>Keys and buttons share one set of names; KeyCode.D reads the key "d".</summary>
public static class Input
{
    static readonly HashSet<string> downs = new HashSet<string>(), ups = new HashSet<string>();
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static void Press(string name) => downs.Add(name);
    public static void Release(string name) => ups.Add(name);
    public static void SetAxis(string name, float value) => axes[name] = value;

    public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
    public static bool GetKeyDown(string name) => downs.Contains(name);
    public static bool GetKeyUp(KeyCode key) => ups.Contains(key.ToString().ToLowerInvariant());
    public static bool GetButtonDown(string buttonName) => downs.Contains(buttonName);
    /// <summary>
    /// Returns the host's value without smoothing, and 0 for an unknown name. Unity smooths
    /// keyboard axes and throws for an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

    internal static void EndFrame()
    {
        downs.Clear();
        ups.Clear();
    }
}

/// <summary>Ints kept in memory for the life of the process.</summary>
public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    /// <summary>Set by Quit; the host stops when it is.</summary>
    public static bool hasQuit;

    public static void Quit()
    {
        foreach (var b in Engine.Behaviours()) Engine.Call(b, "OnApplicationQuit");
        hasQuit = true;
    }
}
