/*
 * Tests pickups, saves and damage: food pickup and its counter text, ItemHandler's saved ids in
 * PlayerPrefs across an Engine.Reset, the dragon key removing cages, and projectiles lowering the
 * static player health. Level builds the food scene that the first test uses twice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : Scene
{
    /// <summary>
    /// Builds a level-1 scene with a food counter text and two food pickups, id 3 at x 3 and id 7
    /// at x 7, each given bits as its prefab, then steps once.
    /// </summary>
    static GUIText Level(GameObject bits)
    {
        new GameObject("items").AddComponent<ItemHandler>().level = 1;
        var total = new GameObject("foodtext").AddComponent<GUIText>();
        total.gameObject.AddComponent<collectables>();
        foreach (var id in new[] { 3, 7 })
        {
            var food = Box("food" + id, id, 0, 1, 1, "Collective", true).AddComponent<Collect>();
            food.id = id;
            food.prefab = bits.transform;
        }
        Engine.Step();
        return total;
    }

    [Fact]
    public void FoodIsCountedSavedAndStaysTakenInALaterSession()
    {
        var bits = Prefab("bits");
        var player = Walker();
        var total = Level(bits);
        Enter(player, GameObject.Find("food3"));
        Assert.Equal(1, collectables.food);
        Assert.Equal("1", total.text);
        Assert.Equal(1, PlayerPrefs.GetInt("foodsave"));
        Assert.Null(GameObject.Find("food3"));
        // The bits clone is expected at food3's x, with y 0.22 and z -0.4. Comparing ToString
        // output matches to two decimals and so tolerates float rounding.
        Assert.Equal(new Vector3(3, 0.22f, -0.4f).ToString(), GameObject.Find("bits(Clone)").transform.position.ToString());

        // Reset starts a second session. collectables.food is static and is cleared by hand, while
        // PlayerPrefs are expected to survive, so food3 stays taken and the total reads 1 again.
        Engine.Reset();
        collectables.food = 0;
        bits = Prefab("bits");
        player = Walker();
        total = Level(bits);
        Engine.Step();
        Assert.Null(GameObject.Find("food3"));
        Assert.Equal("1", total.text);
        Enter(player, GameObject.Find("food7"));
        Assert.Equal(2, collectables.food);
        Assert.True(ItemHandler.instance.CheckItem(3) && ItemHandler.instance.CheckItem(7) && !ItemHandler.instance.CheckItem(1));
    }

    [Fact]
    public void SavedIdsJoinWithoutATrailingSeparator()
    {
        var items = new GameObject("items").AddComponent<ItemHandler>();
        Engine.Step();
        items.currentData = new UnityScript.Lang.Array();
        items.currentData.Push(3);
        items.currentData.Push(7);
        // With level never set, the ids save under Level0, joined by a single | and with none at
        // the end. Afterwards currentData holds the same ids as strings.
        items.SaveLevel();
        Assert.Equal("3|7", PlayerPrefs.GetString("Level0"));
        Assert.Equal(new object[] { "3", "7" }, items.currentData.Cast<object>());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void DragonKeyOpensTheCagesAndTheFrontOnlyWhenReady(int ready)
    {
        PlayerPrefs.SetInt("ncreadysave", ready);
        var cages = new[] { "portalcage", "portalcage2", "portalcagefront1", "portalcagefront2" }.Select(n => new GameObject(n)).ToArray();
        var key = Box("key", 0, 0, 1, 1, trigger: true);
        key.AddComponent<dragonkey>();
        var player = Walker();
        Engine.Step();
        Enter(player, key);
        Assert.True(!key && !cages[0] && !cages[1] && !cages[2]);
        // portalcagefront2 survives only when ncreadysave is 0; the key and the other three cages
        // are removed either way.
        Assert.Equal(ready == 0, (bool)cages[3]);
    }

    [Fact]
    public void ProjectilesTakeHealthDownToZeroAndTurnHitcolorRedWhileInside()
    {
        var player = Walker();
        player.AddComponent<playerhealth>();
        var shot = Box("shot", 0, 0, 1, 1, trigger: true);
        shot.AddComponent<projectiledeath>();
        var hit = new GameObject("hitpart");
        hit.AddComponent<Renderer>();
        hit.AddComponent<hitcolor>();
        var health = new GameObject("healthtext").AddComponent<GUIText>();
        health.gameObject.AddComponent<guihealth>();
        Engine.Step();
        player.transform.position = shot.transform.position;
        Engine.Step();
        // One hit leaves health at 4 and the hit text showing 4. The part turns red while the
        // player overlaps the shot and grey once the player leaves.
        Assert.Equal(4, playerhealth.phealth);
        Assert.Equal("4", health.text);
        Assert.Equal(Color.red, hit.GetComponent<Renderer>().material.color);
        player.transform.position = new Vector3(50, 50, 0);
        Engine.Step();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), hit.GetComponent<Renderer>().material.color);
        // Starting from 0, a further hit leaves health at 0 rather than below.
        playerhealth.phealth = 0;
        Enter(player, shot);
        Assert.Equal(0, playerhealth.phealth);
    }
}
