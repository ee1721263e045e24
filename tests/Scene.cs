using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a reset engine with no saves, builds objects as the host does, and at the
/// end fails a test that left an error logged.
/// </summary>
public abstract class Scene : System.IDisposable
{
    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Random.seed = 7;
    }

    public void Dispose() => Assert.Empty(Engine.Errors);

    protected static List<string> Levels(params string[] names)
    {
        var loaded = new List<string>();
        Engine.SetLevels(names.Length > 0 ? names : new[] { "Level1", "menu", "Level2", "Level3" }, loaded.Add);
        return loaded;
    }

    protected static GameObject Box(string name, float x, float y, float w = 1, float h = 1, string tag = "Untagged", bool trigger = false)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, 1);
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>A Player box with a body that doesn't fall, kept clear of the scene until a test moves it.</summary>
    protected static GameObject Walker()
    {
        var player = Box("player", 50, 50, 1, 1, "Player");
        player.AddComponent<Rigidbody>().useGravity = false;
        return player;
    }

    protected static void Enter(GameObject player, GameObject zone)
    {
        player.transform.position = zone.transform.position;
        Engine.Step();
        player.transform.position = new Vector3(50, 50, 0);
        Engine.Step();
    }

    protected static void Run(float seconds)
    {
        for (float t = 0.0001f; t < seconds; t += 0.02f) Engine.Step();
    }

    protected static void Tap(KeyCode key)
    {
        Input.Press(key);
        Engine.Step();
        Input.Release(key);
    }

    protected static AudioClip[] Clips(params string[] names) => System.Array.ConvertAll(names, n => new AudioClip(n));

    protected static Texture2D Picture(string name) => new Texture2D(1, 1) { name = name };

    protected static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    /// <summary>The panda as the game builds it: a Player box with a body, a sound source and its controller, with the clips it has fields for.</summary>
    protected static MonoBehaviour Panda(float x, float y, System.Type controller = null)
    {
        var g = Box("panda", x, y, 0.6f, 1, "Player");
        g.AddComponent<Rigidbody>();
        g.AddComponent<AudioSource>();
        var p = (MonoBehaviour)g.AddComponent(controller ?? typeof(Pandamove));
        var names = new[] { "hop", "bighop", "Collective", "Hit", "padhop" };
        for (int i = 0; i < 5; i++)
            p.GetType().GetField("clipStorage" + (i == 0 ? "" : (i + 1).ToString()))?.SetValue(p, Clips(names[i]));
        return p;
    }
}
