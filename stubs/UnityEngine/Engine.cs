// Stand-in for the Unity engine, written from what the scripts call: the host's side of the engine
// (frame loop, messages, coroutines, destroys and level loads), with Time, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    /// <summary>Every error logged since the last reset, as it was written to standard error.</summary>
    public static readonly List<string> Errors = new();

    class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; public int frame; }
    static readonly List<Routine> routines = new();
    static readonly List<(Object obj, float due)> destroys = new();
    static readonly Dictionary<(Type, string), MethodInfo[]> methods = new();
    static int frame;
    static float fixedTime;
    static string pendingLevel;
    static string[] levelNames = { };
    static Action<string> buildLevel;

    internal static IEnumerable<GameObject> Live() => objects.Where(g => g.active && !g.destroyed).ToArray();

    /// <summary>The level names in build order, and what builds a level's objects.</summary>
    public static void SetLevels(string[] names, Action<string> build)
    {
        levelNames = names;
        buildLevel = build;
    }

    public static void Step(float dt = 0.02f)
    {
        frame++;
        Time.deltaTime = dt;
        Time.time += dt;
        // Unity awakes a script as soon as it is added to an active object. Here, added scripts
        // wait for the next Step; only Instantiate awakes its scripts at once.
        foreach (var b in Behaviours(b => !b.awoken)) Awake(b);
        foreach (var b in Behaviours(b => b.awoken && !b.started))
        {
            b.started = true;
            Invoke(b, "Start");
        }
        // As in Unity, FixedUpdate and physics run once for each whole 0.02 s of game time, so a
        // short frame may have none.
        for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f)
        {
            Broadcast("FixedUpdate");
            Physics.Step(0.02f);
        }
        Broadcast("Update");
        foreach (var r in routines.ToArray())
            if (!Object.Alive(r.owner) || r.owner.go.destroyed) routines.Remove(r);
            else if (frame > r.frame && Time.time >= r.wakeAt && !Advance(r)) routines.Remove(r);
        Broadcast("LateUpdate");
        GUI.drawn.Clear();
        Broadcast("OnGUI");
        foreach (var d in destroys.ToArray())
            if (Time.time >= d.due)
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
        if (pendingLevel != null) LoadLevel(pendingLevel);
        Input.EndFrame();
    }

    /// <summary>Removes everything and zeroes time and input, as a new run would start.</summary>
    public static void Reset()
    {
        foreach (var g in objects.ToArray()) Remove(g);
        routines.Clear();
        destroys.Clear();
        Errors.Clear();
        GUI.drawn.Clear();
        Physics.contacts.Clear();
        Input.Reset();
        Time.time = Time.deltaTime = fixedTime = 0;
        frame = 0;
        pendingLevel = null;
        Application.loadedLevel = 0;
        Application.loadedLevelName = "";
    }

    public static void Quit()
    {
        foreach (var b in Behaviours(b => true)) Invoke(b, "OnApplicationQuit");
    }

    public static void LoadLevel(string name)
    {
        pendingLevel = null;
        int index = Array.IndexOf(levelNames, name);
        if (index < 0)
        {
            LogError($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
            return;
        }
        foreach (var g in objects.Where(g => !g.kept).ToArray()) Remove(g);
        Application.loadedLevel = index;
        Application.loadedLevelName = name;
        buildLevel(name);
    }

    internal static void RequestLevel(string name) => pendingLevel = name;

    static MonoBehaviour[] Behaviours(Func<MonoBehaviour, bool> which) =>
        Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && which(b)).ToArray();

    static void Broadcast(string message)
    {
        foreach (var b in Behaviours(b => b.started && b.enabled))
            if (b.go.active && !b.destroyed) Invoke(b, message);
    }

    static void Awake(MonoBehaviour b)
    {
        b.awoken = true;
        Invoke(b, "Awake");
        Invoke(b, "Main");
    }

    static MethodInfo[] Methods(Type type, string name)
    {
        if (!methods.TryGetValue((type, name), out var found))
        {
            var list = new List<MethodInfo>();
            for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1));
            methods[(type, name)] = found = list.ToArray();
        }
        return found;
    }

    /// <summary>Calls the named method of a script, public or not, with no parameter or with the one given.</summary>
    internal static bool Invoke(MonoBehaviour b, string name, object arg = null)
    {
        var found = Methods(b.GetType(), name);
        if (found.Length == 0) return false;
        var m = found.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
        try
        {
            var result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            if (result is IEnumerator routine) StartRoutine(b, routine);
        }
        catch (Exception e)
        {
            LogException(e is TargetInvocationException t ? t.InnerException : e);
        }
        return true;
    }

    internal static void Send(GameObject target, string name, object arg, SendMessageOptions options)
    {
        bool received = false;
        if (target.active && !target.destroyed)
            foreach (var b in target.components.OfType<MonoBehaviour>().Where(Object.Alive).ToArray())
                received |= Invoke(b, name, arg);
        if (!received && options == SendMessageOptions.RequireReceiver)
            LogError($"SendMessage {name} has no receiver!");
    }

    internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
    {
        var r = new Routine { owner = owner, body = body };
        if (Advance(r)) routines.Add(r);
    }

    static bool Advance(Routine r)
    {
        try
        {
            if (!r.body.MoveNext()) return false;
        }
        catch (Exception e)
        {
            LogException(e);
            return false;
        }
        r.frame = frame;
        r.wakeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        return true;
    }

    internal static void Destroy(Object obj, float t)
    {
        if (Object.Alive(obj)) destroys.Add((obj, Time.time + t));
    }

    /// <summary>
    /// Unlike Unity, removing an object calls no OnDisable or OnDestroy; the object and its
    /// components are only marked destroyed.
    /// </summary>
    static void Remove(Object obj)
    {
        if (!Object.Alive(obj)) return;
        obj.destroyed = true;
        if (obj is GameObject g)
        {
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
        }
        else if (obj is Component c) c.go.components.Remove(c);
    }

    internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
    {
        var source = original as GameObject ?? ((Component)original).gameObject;
        // The copy is always active, whereas in Unity a copy of an inactive object stays inactive.
        var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
        var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
        var pairs = new List<(Component from, Component to)>();
        foreach (var c in source.components.Where(c => !(c is Transform)))
        {
            var n = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            map[c] = n;
            pairs.Add((c, n));
        }
        var clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        // Every field is copied, private and NonSerialized ones too, whereas Unity's Instantiate
        // copies only serialized fields.
        foreach (var (from, to) in pairs)
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    var value = f.GetValue(from);
                    // References into the copied object point at the copy; serializable classes are copied too.
                    if (value != null && map.TryGetValue(value, out var mapped)) value = mapped;
                    else if (value != null && Serializable(value.GetType()))
                        value = clone.Invoke(value, null);
                    f.SetValue(to, value);
                }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var b in copy.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
        return (Object)map[original];
    }

    /// <summary>A script's own serializable class, which the engine stores by value.</summary>
    internal static bool Serializable(Type t) => t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
        && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;

    internal static void LogError(string message)
    {
        Errors.Add(message);
        Console.Error.WriteLine(message);
    }

    static void LogException(Exception e) => LogError($"{e.GetType().Name}: {e.Message}");
}

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}

public static class Application
{
    public static int loadedLevel { get; internal set; }
    public static string loadedLevelName { get; internal set; } = "";
    public static void LoadLevel(string name) => Engine.RequestLevel(name);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    // Lines are drawn only in the editor's scene view, which the stand-in has not.
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
}
