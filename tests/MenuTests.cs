/*
 * Tests the title screen, the global key handler and the fresh-start reset. Click moves the mouse
 * and then taps the left button.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Tap(KeyCode.Mouse0);
    }

    [Fact]
    public void TitleDrawsItsPictureAndItsButtonLoadsLevel1()
    {
        var loaded = Levels();
        var title = new GameObject("title").AddComponent<menu>();
        title.menubg = Picture("menubg");
        title.btnTexture = Picture("start");
        Engine.Step();
        // The results fit mouse y being flipped against a 720-high screen. Click (700, 220) maps
        // to GUI y 500, inside 480 to 550. (700, 170) maps to 550, the excluded bottom edge, and x
        // 599 lies just left of the button.
        Assert.Equal(new[] { "menubg at 0,0,1280,720", "button start at 600,480,300,70" }, GUI.drawn);
        Click(599, 220);
        Click(700, 170);
        Assert.Empty(loaded);
        Click(700, 220);
        Assert.Equal(new[] { "Level1" }, loaded);
    }

    [Fact]
    public void KeysOutliveLevelsEscapeGoesToMenuAndRDeletesSaves()
    {
        var loaded = Levels();
        var keys = new GameObject("keys");
        keys.AddComponent<exit>();
        var other = new GameObject("other");
        Engine.Step();
        PlayerPrefs.SetInt("foodsave", 3);
        Tap(KeyCode.R);
        Assert.Equal(0, PlayerPrefs.GetInt("foodsave"));
        Tap(KeyCode.Escape);
        Assert.Equal(new[] { "menu" }, loaded);
        Assert.True(keys && !other);
    }

    [Fact]
    public void FreshStartDeletesSaves()
    {
        PlayerPrefs.SetString("Level1", "1|2");
        new GameObject("start").AddComponent<reset>();
        Engine.Step();
        Assert.Equal("", PlayerPrefs.GetString("Level1"));
    }
}
