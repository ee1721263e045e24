// The host's part, played on the engine stand-in: the engine's scenes aren't part of the project,
// so the levels are built here in code, with named blank placeholders for art and sound. Reads one
// command a line from standard input and prints a status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Five named clips in one array, handed to the audioMusic of every camera built below.
var music = new[] { "title", "sis", "strip", "dox", "notes" }.Select(n => new AudioClip(n)).ToArray();

// Names go in build order, so loadedLevel is 0 for Level1, 1 for menu and 2 for Level2. The
// callback runs on each load after the objects that are not kept have been removed, so it must
// build the whole level.
Engine.SetLevels(new[] { "Level1", "menu", "Level2" }, name =>
{
    if (name == "menu")
    {
        var title = new GameObject("title").AddComponent<menu>();
        title.menubg = new Texture2D(1280, 720) { name = "menubg" };
        title.btnTexture = new Texture2D(300, 70) { name = "btnTexture" };
        Camera(false);
        return;
    }
    // Level1 and Level2 share this layout; only the ItemHandler level set below differs.
    Box("floor", 0, 0, 40, 1);
    Box("wall", 12, 3, 1, 6);
    Camera(true);
    new GameObject("items").AddComponent<ItemHandler>().level = name == "Level2" ? 2 : 1;
    // Inactive, so Find, physics and messages all skip it; it serves only as the object each
    // food's prefab points at.
    var bits = new GameObject("foodbits");
    bits.SetActive(false);
    for (int id = 1; id <= 2; id++)
    {
        var food = Box("food" + id, 2 * id, 1.2f, 0.5f, 0.5f, "Collective", true).AddComponent<Collect>();
        food.id = id;
        food.prefab = bits.transform;
    }
    var panda = Box("panda", 0, 0, 0.6f, 1, "Player");
    panda.AddComponent<Rigidbody>();
    panda.AddComponent<AudioSource>();
    var move = panda.AddComponent<Pandamove>();
    move.clipStorage = Clips("hop");
    move.clipStorage2 = Clips("bighop");
    move.clipStorage3 = Clips("collect");
    move.clipStorage4 = Clips("hit");
    move.clipStorage5 = Clips("padhop");
    panda.AddComponent<killplayer>();
    panda.AddComponent<playerhealth>();
    // Deactivated so that this template stays out of physics and FindWithTag. Copies made by
    // Instantiate come out active, so only such a copy can be the Player reported below.
    panda.SetActive(false);
    var spawner = new GameObject("spawn").AddComponent<spawn>();
    spawner.spawnPoint = Point("spawnPoint", 0, 1);
    spawner.spawnPoint2 = Point("spawnPoint2", 6, 1);
    spawner.prefab = panda.transform;
    Box("projectile", 7, 1.2f, 0.5f, 0.5f, "Untagged", true).AddComponent<projectiledeath>();
    Text("healthtext").AddComponent<guihealth>();
    Text("foodtext").AddComponent<collectables>();
    new GameObject("keys").AddComponent<exit>();
});
Engine.LoadLevel("menu");

string line;
while ((line = Console.ReadLine()) != null)
{
    // Runs of spaces count as one. A blank line leaves no words, so words[0] throws and the usage
    // line is printed.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words[0])
        {
            // "hold D 1" keeps D down for 50 frames; the release shows as GetKeyUp only in the
            // next frame.
            case "hold":
                var key = Key(words[1]);
                Input.Press(key);
                Run(Number(words[2]));
                Input.Release(key);
                break;
            // The key is down for exactly one frame, so GetKeyDown is true once.
            case "tap":
                Input.Press(Key(words[1]));
                Engine.Step();
                Input.Release(Key(words[1]));
                break;
            // X and Y are pixels from the bottom left, and Mouse0 is down for one frame, which is
            // what GUI.Button checks.
            case "click":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Input.Press(KeyCode.Mouse0);
                Engine.Step();
                Input.Release(KeyCode.Mouse0);
                break;
            case "wait":
                Run(Number(words[1]));
                break;
            default:
                throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        // Reached on a bad number, an unknown key name or a missing word; no status line follows.
        Console.WriteLine($"can't read \"{line}\": hold KEY SECONDS, tap KEY, click X Y or wait SECONDS");
        continue;
    }
    var player = GameObject.FindWithTag("Player");
    var sound = GameObject.Find("Main Camera")?.GetComponent<AudioSource>();
    // Through the implicit bool, a destroyed player counts as none. Music shows the Main Camera's
    // clip and volume, and gui lists what OnGUI drew last frame.
    Console.WriteLine($"{Application.loadedLevelName}: player {(player ? player.transform.position.ToString() : "none")}"
        + $" health {playerhealth.phealth} food {collectables.food}"
        + $" music {sound?.clip?.name ?? "none"} {(sound?.volume ?? 0):F2} gui [{string.Join("; ", GUI.drawn)}]");
}
Engine.Quit();
return 0;

static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Run(float seconds)
{
    // One Step per 0.02 s, rounded: "wait 1" runs 50 frames and "wait 0.001" runs none.
    for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Step();
}

static AudioClip[] Clips(string name) => new[] { new AudioClip(name) };

// The box is centred on the position, so Box("floor", 0, 0, 40, 1) spans x from -20 to 20 and y
// from -0.5 to 0.5. Trigger boxes overlap without blocking.
static GameObject Box(string name, float x, float y, float w, float h, string tag = "Untagged", bool trigger = false)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y, 0);
    var box = g.AddComponent<BoxCollider>();
    box.size = new Vector3(w, h, 1);
    box.isTrigger = trigger;
    return g;
}

static Transform Point(string name, float x, float y)
{
    var t = new GameObject(name).transform;
    t.position = new Vector3(x, y, 0);
    return t;
}

static GameObject Text(string name)
{
    var g = new GameObject(name);
    g.AddComponent<GUIText>();
    return g;
}

// Not static, because it reads music. Each level makes its own camera, since a load removes every
// object that is not kept.
void Camera(bool level)
{
    var g = new GameObject("Main Camera");
    g.transform.position = new Vector3(0, 1, -10);
    g.AddComponent<UnityEngine.Camera>();
    g.AddComponent<AudioSource>();
    g.AddComponent<audioMusic>().clipStorage = music;
    if (!level) return;
    g.AddComponent<camerafollow>();
    g.AddComponent<audioswitchtemp>();
}
