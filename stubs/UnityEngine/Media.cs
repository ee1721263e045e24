// Stand-in for the Unity engine, written from what the scripts call: sound, pictures, text and GUI
// with no output device; each keeps its state for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class AudioClip : Object
{
    public AudioClip(string name) { this.name = name; }
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    public float volume = 1;
    public bool isPlaying { get; private set; }
    /// <summary>The clips PlayOneShot was given, in order.</summary>
    public readonly List<AudioClip> oneShots = new();
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
}

public class Texture : Object { }

public class Texture2D : Texture
{
    public Texture2D(int width, int height) { }
}

public class Material : Object
{
    public Texture mainTexture;
    public Color color = Color.white;
    readonly Dictionary<string, Vector2> offsets = new();
    public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
    public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out var o) ? o : default;
}

public class Renderer : Component
{
    Material made;
    public Material material { get => made ??= new Material(); set => made = value; }
    /// <summary>True unless the host says the object is off screen.</summary>
    public bool isVisible = true;
}

public class TextMesh : Component
{
    public string text;
}

public class GUIText : Behaviour
{
    public string text;
}

public class Animation : Behaviour
{
    public bool isPlaying { get; private set; }
    public bool Play() => isPlaying = true;
}

public class ParticleEmitter : Component
{
    public bool emit;
}

public class Camera : Behaviour
{
    /// <summary>The ray through a screen point, for a 60° vertical view on the 1280×720 screen.</summary>
    public Ray ScreenPointToRay(Vector3 position)
    {
        float tan = MathF.Tan(MathF.PI / 6);
        var local = new Vector3((position.x / 640 - 1) * tan * 1280 / 720, (position.y / 360 - 1) * tan, 1);
        return new Ray(transform.position, transform.rotation * local);
    }
}

public class GUISkin : Object { }

public static class GUI
{
    public static GUISkin skin;
    /// <summary>What OnGUI drew this frame, for the host to show.</summary>
    public static readonly List<string> drawn = new();

    public static void DrawTexture(Rect position, Texture image) => drawn.Add($"{image?.name} at {position}");

    public static bool Button(Rect position, Texture image)
    {
        drawn.Add($"button {image?.name} at {position}");
        // GUI rects measure y from the top, the mouse from the bottom.
        var mouse = new Vector2(Input.mousePosition.x, 720 - Input.mousePosition.y);
        return Input.GetMouseButtonDown(0) && position.Contains(mouse);
    }
}
