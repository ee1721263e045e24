using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void BatPicksEverySituationAndHeadsForItsWaypoint()
    {
        var bat = new GameObject("bat").AddComponent<batAI>();
        var points = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            points[i] = new GameObject("p" + i).transform;
            float a = i * 2 * System.MathF.PI / 7;
            points[i].position = new Vector3(100 * System.MathF.Cos(a), 100 * System.MathF.Sin(a), 0);
        }
        (bat.p0, bat.p1, bat.p2, bat.p3, bat.p4, bat.p5, bat.p6) = (points[0], points[1], points[2], points[3], points[4], points[5], points[6]);
        bat.currentPosition = new GameObject("home").transform;
        Engine.Step();
        var seen = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            bat.Randomize();
            seen.Add(bat.situation);
            Engine.Step();
            var toward = points[(bat.situation + 1) % 7].position.normalized;
            var moved = bat.transform.position.normalized;
            Assert.True(moved.x * toward.x + moved.y * toward.y > 0.999f);
        }
        Assert.Equal(7, seen.Count);
    }
}
