using System.Linq;
using UnityEngine;
using Xunit;

public class PandaTests : Scene
{
    [Fact]
    public void WalksUntilAWallIsWithinReachAndHopsOnTheFloor()
    {
        Box("floor", 0, 0, 20, 1);
        Box("wall", 3, 2, 1, 4);
        var panda = Panda(0, 1);
        float highest = 0;
        Input.Press(KeyCode.D);
        for (int i = 0; i < 25; i++) { Engine.Step(); highest = Mathf.Max(highest, panda.transform.position.y); }
        Assert.InRange(panda.transform.position.x, 1.4f, 1.6f);
        Run(2);
        Input.Release(KeyCode.D);
        Assert.InRange(panda.transform.position.x, 2.14f, 2.22f);
        Assert.True(highest > 1.05f);
        Assert.Contains("hop", panda.audio.oneShots.Select(c => c.name));
        Assert.Empty(Engine.Errors);
    }
}
