/*
 * Checks the frog's hints and the travel zones. Each frog-zone entry shows the next of three hints
 * and saves the count. Each tagged zone either moves the player with music and ambient changes or
 * loads a level, depending on a saved flag.
 */
using UnityEngine;
using Xunit;

public class TalkTests : Scene
{
    [Fact]
    public void FrogGivesItsThreeHintsInTurnAndSavesTheCount()
    {
        var frog = new GameObject("frogtalk");
        var text = frog.AddComponent<TextMesh>();
        frog.AddComponent<frogtalk>();
        var zone = Box("frogzone", 0, 0, 1, 1, trigger: true);
        zone.AddComponent<frogtrigger>();
        var player = Walker();
        Engine.Step();
        Enter(player, zone);
        Assert.Equal("A and D to walk, hold space to hop higher", text.text);
        Enter(player, zone);
        Assert.Equal("the dragon key opens the portal cages", text.text);
        Enter(player, zone);
        Assert.Equal("collect the food", text.text);
        // Clearing the text first shows that a fourth entry writes the last hint again rather than
        // just leaving it in place.
        text.text = "";
        Enter(player, zone);
        Assert.Equal("collect the food", text.text);
        Assert.Equal(3, PlayerPrefs.GetInt("frogtalksave"));
    }

    /// <summary>
    /// Builds the ambient source, a music camera with clips m0 to m4, a player set to travel to
    /// (40, 2, 0), and three tagged zones spaced apart. One step follows before the parts are
    /// returned.
    /// </summary>
    static (GameObject player, AudioSource ambient, AudioSource music) Zones(System.Collections.Generic.List<string> loaded)
    {
        var ambient = new GameObject("ambientsound");
        var ambientSound = ambient.AddComponent<AudioSource>();
        ambient.AddComponent<playambient>();
        var camera = new GameObject("Main Camera");
        var musicSound = camera.AddComponent<AudioSource>();
        var music = camera.AddComponent<audioMusic>();
        music.clipStorage = new[] { new AudioClip("m0"), new AudioClip("m1"), new AudioClip("m2"), new AudioClip("m3"), new AudioClip("m4") };
        var player = Walker();
        var travel = player.AddComponent<transformposition>();
        travel.transformpoint = new GameObject("far").transform;
        travel.transformpoint.position = new Vector3(40, 2, 0);
        Box("zoneT", 20, 0, 1, 1, "TransformT", true);
        Box("zoneB", 25, 0, 1, 1, "TransformB", true);
        Box("zoneUW", 30, 0, 1, 1, "TransformUW", true);
        Engine.Step();
        return (player, ambientSound, musicSound);
    }

    [Fact]
    public void TravelZonesSwitchMusicAndAmbientAndMoveOrLoad()
    {
        var loaded = Levels();
        var (player, ambient, music) = Zones(loaded);
        Enter(player, GameObject.Find("zoneT"));
        Assert.True(ambient.isPlaying);
        // After 2.4 s the music has switched to m1, and by about 5 s in the player has been moved
        // to the travel point.
        Run(2.4f);
        Assert.Equal("m1", music.clip.name);
        Assert.True(music.isPlaying);
        Run(2.6f);
        Assert.Equal(new Vector3(40, 2, 0).ToString(), player.transform.position.ToString());

        Enter(player, GameObject.Find("zoneB"));
        Assert.False(ambient.isPlaying);
        Run(1.1f);
        // Level1 is the first name in the default list that Levels() registers.
        Assert.Equal(new[] { "Level1" }, loaded);

        Engine.Reset();
        loaded.Clear();
        (player, _, _) = Zones(loaded);
        Enter(player, GameObject.Find("zoneUW"));
        Run(1.1f);
        Assert.Empty(loaded);

        Engine.Reset();
        // The flag is set after the reset and before the rebuild, and with it the TransformUW zone
        // loads Level2, index 2 in the list, instead of nothing.
        PlayerPrefs.SetInt("ncreadysave", 1);
        (player, _, _) = Zones(loaded);
        Enter(player, GameObject.Find("zoneUW"));
        Run(1.1f);
        Assert.Equal(new[] { "Level2" }, loaded);
        Assert.Equal(2, Application.loadedLevel);
    }
}
