using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a reset engine with no saves, and builds objects as the host does.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Random.seed = 7;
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

    protected static void Run(float seconds)
    {
        for (float t = 0.0001f; t < seconds; t += 0.02f) Engine.Step();
    }

    protected static void Hold(KeyCode key, float seconds)
    {
        Input.Press(key);
        Run(seconds);
        Input.Release(key);
    }

    protected static AudioClip[] Clips(string name) => new[] { new AudioClip(name) };

    /// <summary>The panda as the game builds it: a Player box with a body, a sound source and its controller.</summary>
    protected static Pandamove Panda(float x, float y)
    {
        var g = Box("panda", x, y, 0.6f, 1, "Player");
        g.AddComponent<Rigidbody>();
        g.AddComponent<AudioSource>();
        var p = g.AddComponent<Pandamove>();
        p.clipStorage = Clips("hop");
        p.clipStorage2 = Clips("bighop");
        p.clipStorage3 = Clips("Collective");
        p.clipStorage4 = Clips("Hit");
        p.clipStorage5 = Clips("padhop");
        return p;
    }
}
