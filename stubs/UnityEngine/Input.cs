// Stand-in for the Unity engine, written from what the scripts call: input the host gives, chance
// and saved prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class Input
{
    static readonly HashSet<KeyCode> held = new(), down = new(), up = new();
    /// <summary>Pixels from the bottom left of the 1280×720 screen; the host sets it.</summary>
    public static Vector3 mousePosition { get; set; }

    public static void Press(KeyCode key)
    {
        if (held.Add(key)) down.Add(key);
    }

    public static void Release(KeyCode key)
    {
        if (held.Remove(key)) up.Add(key);
    }

    internal static void EndFrame()
    {
        down.Clear();
        up.Clear();
    }

    internal static void Reset()
    {
        held.Clear();
        EndFrame();
        mousePosition = Vector3.zero;
    }

    static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
    public static bool GetKeyUp(string name) => up.Contains(Key(name));
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);

    public static float GetAxisRaw(string axisName)
    {
        bool horizontal = axisName == "Horizontal";
        bool plus = horizontal ? GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) : GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow);
        bool minus = horizontal ? GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) : GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow);
        return (plus ? 1 : 0) - (minus ? 1 : 0);
    }

    /// <summary>
    /// There is no smoothing here, so the value jumps straight to -1, 0 or 1, where Unity's
    /// keyboard axes ease toward it.
    /// </summary>
    public static float GetAxis(string axisName) => GetAxisRaw(axisName);
    /// <summary>
    /// Only Jump has a key of its own; every other button name reads LeftAlt, where Unity looks the
    /// name up in its input settings.
    /// </summary>
    static KeyCode Button(string buttonName) => buttonName == "Jump" ? KeyCode.Space : KeyCode.LeftAlt;
    public static bool GetButton(string buttonName) => GetKey(Button(buttonName));
    public static bool GetButtonDown(string buttonName) => GetKeyDown(Button(buttonName));
    public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
    public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
}

public static class Random
{
    static System.Random rng = new();
    static int current;

    public static int seed
    {
        get => current;
        set { current = value; rng = new System.Random(value); }
    }

    public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
    public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
}

public static class PlayerPrefs
{
    class Saved
    {
        public Dictionary<string, int> ints { get; set; } = new();
        public Dictionary<string, string> strings { get; set; } = new();
    }

    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
    static Saved saved;

    static Saved Prefs => saved ??= File.Exists(file) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(file)) : new Saved();
    static void Write() => File.WriteAllText(file, JsonSerializer.Serialize(Prefs));

    public static int GetInt(string key) => Prefs.ints.TryGetValue(key, out var v) ? v : 0;
    public static string GetString(string key) => Prefs.strings.TryGetValue(key, out var v) ? v : "";

    public static void SetInt(string key, int value)
    {
        Prefs.ints[key] = value;
        Write();
    }

    public static void SetString(string key, string value)
    {
        Prefs.strings[key] = value;
        Write();
    }

    public static void DeleteAll()
    {
        saved = new Saved();
        Write();
    }
}
