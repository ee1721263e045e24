/*
 * Covers the smaller scene scripts, each in its own test: movement, pushes, triggers that spawn or
 * destroy objects, text, sounds and textures. A trigger is entered by moving a Walker onto it for
 * one step and then away again. Each test then checks positions, texts, sounds or textures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void DriftersMoveRightAndUpAtOneUnitASecond()
    {
        var right = new GameObject("right").AddComponent<move2>();
        var up = new GameObject("up").AddComponent<movetest>();
        // Run(1) is 50 steps of 0.02 s, so at one unit a second each drifter ends exactly one unit
        // out.
        Run(1);
        Assert.Equal(new Vector3(1, 0, 0).ToString(), right.transform.position.ToString());
        Assert.Equal(new Vector3(0, 1, 0).ToString(), up.transform.position.ToString());
    }

    [Fact]
    public void MouseHeldPushesThePlayerAgainstTheCursorRay()
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Ballo>();
        var player = Walker();
        // With the button not yet held, 0.1 s of steps must leave the player still.
        Input.mousePosition = new Vector3(1280, 360, 0);
        Run(0.1f);
        Assert.Equal(Vector3.zero.ToString(), player.rigidbody.velocity.ToString());
        Input.Press(KeyCode.Mouse0);
        Engine.Step();
        Engine.Step();
        var v = player.rigidbody.velocity;
        Assert.Equal(20 * 0.02f, v.magnitude, 3);
        // tan(π/6)·16/9 is the x-to-z slope of a ray through the middle of the right edge of a
        // 16:9 view with a 60° vertical field of view. The push therefore runs along that ray,
        // with magnitude 20 times 0.02, and the negative z points it back toward the camera.
        Assert.Equal(System.MathF.Tan(System.MathF.PI / 6) * 16 / 9, v.x / v.z, 3);
        Assert.True(v.z < 0);
    }

    [Fact]
    public void PortalPlaysItsAnimationATenthAfterThePlayerEnters()
    {
        var portal = Box("portal", 0, 0, 1, 1, trigger: true);
        var animation = portal.AddComponent<Animation>();
        portal.AddComponent<portalactivate>();
        Enter(Walker(), portal);
        // Enter takes two steps, still short of the 0.1 s delay, and the five steps of Run(0.1f)
        // pass it.
        Assert.False(animation.isPlaying);
        Run(0.1f);
        Assert.True(animation.isPlaying);
    }

    [Fact]
    public void PushbackShovesThePlayerRightAndSandCrumblesWhenTouched()
    {
        var player = Walker();
        Box("pusher", 0, 0, 1, 1, trigger: true).AddComponent<pushback>();
        var sand = Box("sand", 10, 0);
        sand.AddComponent<desroysand>();
        Enter(player, GameObject.Find("pusher"));
        // One entry gives an x velocity of 200 times 0.02, that is 4.
        Assert.Equal(200 * 0.02f, player.rigidbody.velocity.x, 3);
        Assert.True(sand);
        player.rigidbody.velocity = Vector3.zero;
        // At x 11 the player's left face meets the sand's right face at 10.5, and one step of that
        // touch destroys the sand.
        player.transform.position = new Vector3(11, 0, 0);
        Engine.Step();
        Assert.True(!sand);
    }

    [Fact]
    public void BabyCriesForItsStrawberryOnce()
    {
        var baby = Box("baby", 0, 0, 1, 1, trigger: true);
        var text = baby.AddComponent<TextMesh>();
        baby.AddComponent<babytext>().prefab = Prefab("berry").transform;
        var player = Walker();
        Engine.Step();
        Assert.Equal("thats my strawberry", text.text);
        Enter(player, baby);
        Assert.Equal("NOOOOOO!!!", text.text);
        var berry = GameObject.Find("berry(Clone)");
        // The berry appears 1.6 to the right of the baby.
        Assert.Equal(new Vector3(1.6f, 0, 0).ToString(), berry.transform.position.ToString());
        // Renaming the first berry lets a later Find for the clone name see only new spawns.
        berry.name = "first berry";
        Run(1);
        Enter(player, baby);
        Assert.Null(GameObject.Find("berry(Clone)"));
        Run(0.95f);
        // About two seconds after the cry the text changes, and a further entry neither changes it
        // nor spawns another berry.
        Assert.Equal("sniff sniff", text.text);
        Enter(player, baby);
        Assert.Equal("sniff sniff", text.text);
        Assert.Null(GameObject.Find("berry(Clone)"));
    }

    [Fact]
    public void SmokeRisesUprightAboveTheTrigger()
    {
        var vent = Box("vent", 0, 0, 1, 1, trigger: true);
        vent.transform.rotation = Quaternion.Euler(0, 0, 45);
        vent.AddComponent<smoketrigger>().prefab = Prefab("smoke").transform;
        Enter(Walker(), vent);
        var smoke = GameObject.Find("smoke(Clone)").transform;
        // x stays 0 with the vent turned 45°, so the offset is not turned with the vent, and the
        // smoke keeps no rotation.
        Assert.Equal(new Vector3(0, 0.61f, -1.4f).ToString(), smoke.position.ToString());
        Assert.Equal(Quaternion.identity, smoke.rotation);
    }

    [Fact]
    public void AmbientPlaysAndStopsAndBongosSoundWhenThePlayerHits()
    {
        var ambient = new GameObject("ambientsound");
        var sound = ambient.AddComponent<AudioSource>();
        ambient.AddComponent<playambient>();
        ambient.SendMessage("PlayA");
        Assert.True(sound.isPlaying);
        ambient.SendMessage("StopA");
        Assert.False(sound.isPlaying);
        var bongo = Box("bongo", 0, 0);
        bongo.AddComponent<AudioSource>();
        bongo.AddComponent<bongosound>().clipStorage = Clips("bong", "bang");
        var player = Walker();
        Enter(player, bongo);
        Enter(player, bongo);
        Assert.Equal(2, bongo.GetComponent<AudioSource>().oneShots.Count);
    }

    [Fact]
    public void TexturesAnimateScrollSwapAndDisappear()
    {
        var frames = Enumerable.Range(0, 10).Select(i => Picture("f" + i)).ToArray();
        var flip = new GameObject("flip");
        flip.AddComponent<Renderer>();
        flip.AddComponent<textureswap>().frames = frames;
        var scroll = new GameObject("scroll");
        scroll.AddComponent<Renderer>();
        scroll.AddComponent<texturescroll>();
        var swear = new GameObject("swear");
        swear.AddComponent<Renderer>();
        swear.AddComponent<swearsswap>().swearT = Picture("swear");
        var monitor = Box("monitor", 0, 0);
        monitor.AddComponent<Renderer>();
        var screen = monitor.AddComponent<assemblytextureswap>();
        (screen.monitor1, screen.monitor2) = (Picture("monitor1"), Picture("monitor2"));
        screen.prefab = Enumerable.Range(0, 5).Select(i => Prefab("prop" + i).transform).ToArray();
        Engine.Step();
        Assert.Equal("swear", swear.GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("monitor1", monitor.GetComponent<Renderer>().material.mainTexture.name);
        Run(1);
        Assert.Equal("f4", flip.GetComponent<Renderer>().material.mainTexture.name);
        // One step plus Run(1) is 51 steps, or 1.02 s, and the offset grows by 0.05 a second.
        Assert.Equal(1.02f * 0.05f, scroll.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 4);
        var player = Walker();
        Enter(player, monitor);
        Assert.Equal("monitor2", monitor.GetComponent<Renderer>().material.mainTexture.name);
        // Which of the five props spawns is left open; Single only requires exactly one.
        var prop = Enumerable.Range(0, 5).Select(i => GameObject.Find($"prop{i}(Clone)")).Single(g => g);
        prop.name = "first prop";
        Enter(player, monitor);
        // The second entry destroys the swear object and spawns no second prop.
        Assert.True(!swear);
        Assert.All(Enumerable.Range(0, 5), i => Assert.Null(GameObject.Find($"prop{i}(Clone)")));
    }
}
