/*
 * Checks the camera music across level loads and M presses. For each level it asserts which of
 * five clips loops and that the volume fades in to 0.9. Each M tap must then fade the track to 0,
 * stop it and start the next clip at full volume, and a StopA message silences it.
 */
using UnityEngine;
using Xunit;

public class MusicTests : Scene
{
    static AudioSource sound;

    /// <summary>
    /// The engine calls this on each level load, so every level gets a fresh camera and the static
    /// field points at that camera's source.
    /// </summary>
    static void Camera(string level)
    {
        var camera = new GameObject("Main Camera");
        sound = camera.AddComponent<AudioSource>();
        camera.AddComponent<audioMusic>().clipStorage = Clips("c0", "c1", "c2", "c3", "c4");
        camera.AddComponent<audioswitchtemp>();
    }

    [Fact]
    public void EachLevelFadesInItsTrackAndSwitchesFadeOutStopAndChange()
    {
        Engine.SetLevels(new[] { "Level1", "menu", "Level2", "Level3" }, Camera);
        foreach (var (level, clip) in new[] { ("Level1", "c3"), ("menu", "c0"), ("Level2", "c4"), ("Level3", "c2") })
        {
            Engine.LoadLevel(level);
            Engine.Step();
            Assert.Equal(clip, sound.clip.name);
            Assert.True(sound.loop && sound.isPlaying);
            Assert.InRange(sound.volume, 0.001f, 0.05f);
            Run(0.5f);
            Assert.InRange(sound.volume, 0.4f, 0.5f);
            Run(0.6f);
            Assert.Equal(0.9f, sound.volume);
        }
        foreach (var clip in new[] { "c1", "c0", "c2", "c3" })
        {
            Tap(KeyCode.M);
            Run(1.1f);
            Assert.Equal(0, sound.volume);
            Assert.True(sound.isPlaying);
            Run(1);
            Assert.False(sound.isPlaying);
            Run(0.2f);
            Assert.Equal(clip, sound.clip.name);
            Assert.True(sound.isPlaying);
            Run(1.1f);
            Assert.Equal(0.9f, sound.volume);
        }
        sound.SendMessage("StopA");
        Assert.False(sound.isPlaying);
    }
}
