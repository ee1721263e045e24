using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void BatPicksEverySituationAndHeadsForItsWaypoint()
    {
        // The seven waypoints sit on a circle of radius 100 about the origin, 2π/7 apart, so each
        // lies in its own direction: p0 at (100, 0, 0) and p1 at about (62.3, 78.2, 0).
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
        // Over 100 random draws, every one of the seven situation values is expected to turn up at
        // least once.
        for (int i = 0; i < 100; i++)
        {
            bat.Randomize();
            seen.Add(bat.situation);
            Engine.Step();
            // The target is the waypoint after the situation index, wrapping, so situation 6
            // expects p0. A dot product above 0.999 between the bat's direction from the origin
            // and the target's direction means the two are within about 2.6 degrees, checked in
            // the x-y plane only.
            var toward = points[(bat.situation + 1) % 7].position.normalized;
            var moved = bat.transform.position.normalized;
            Assert.True(moved.x * toward.x + moved.y * toward.y > 0.999f);
        }
        Assert.Equal(7, seen.Count);
        bat.SendMessage("Kill");
        Engine.Step();
        // Kill is sent by name, and the object must be gone after a single step.
        Assert.True(!bat);
    }

    [Fact]
    public void BatFliesFourTwoSecondLegsAndArmadilloTurnsEveryThreeAndDies()
    {
        var bat = new GameObject("flyer").AddComponent<batmove>();
        var walker = new GameObject("armadillo").AddComponent<armadillomove>();
        var legs = new List<int>();
        var turns = new List<int>();
        // Samples land at 2.5, 4.5, 6.5 and 8.5 s. The expected lists fit a bat swap that advances
        // every 2 s modulo 4, and an armadillo swap that is 1 only between 3 and 6 s.
        Run(0.5f);
        for (int i = 0; i < 4; i++) { Run(2); legs.Add(bat.swap); turns.Add(walker.swap); }
        Assert.Equal(new[] { 1, 2, 3, 0 }, legs);
        Assert.Equal(new[] { 0, 1, 0, 0 }, turns);
        Assert.True(bat.transform.position.magnitude > 0.5f);
        Assert.True(walker.transform.position.magnitude > 1);
        walker.SendMessage("Kill");
        Engine.Step();
        Assert.True(!walker);
    }

    /// <summary>
    /// Makes a gravity-free shot prefab with the push script matching its name, and a bunny whose
    /// Renderer visibility is chosen. The bunny carries an AudioSource and script T, which is given
    /// 18 frames named f0 to f17, the shot's Rigidbody and a clip named pew.
    /// </summary>
    static GameObject Shooter<T>(string bullet, bool visible) where T : MonoBehaviour
    {
        var shot = Prefab(bullet);
        shot.AddComponent<Rigidbody>().useGravity = false;
        // Any name other than bullet, including unseen, gets bulletforce2.
        shot.AddComponent(bullet == "bullet" ? typeof(bulletforce) : typeof(bulletforce2));
        var g = new GameObject("bunny");
        g.AddComponent<Renderer>().isVisible = visible;
        g.AddComponent<AudioSource>();
        // dynamic lets the same three assignments reach either bunny script by member name,
        // resolved at run time.
        dynamic s = g.AddComponent<T>();
        s.frames = Enumerable.Range(0, 18).Select(i => Picture("f" + i)).ToArray();
        s.bullet = shot.rigidbody;
        s.clipStorage = Clips("pew");
        return g;
    }

    [Fact]
    public void BunniesShootAtFrameTenOnlyWhenSeen()
    {
        var left = Shooter<bunnyshoot>("bullet", true);
        var right = Shooter<bunnyshoot2>("bullet2", true);
        Shooter<bunnyshoot>("unseen", false);
        GameObject fired = null;
        // Steps until the first clone of the left bunny's shot exists, giving up after 100 steps.
        for (int i = 0; i < 100 && !fired; i++) { Engine.Step(); fired = GameObject.Find("bullet(Clone)"); }
        // At that moment the left bunny shows frame f10. Its shot starts at x -0.3 and the right
        // bunny's at +0.3, the invisible bunny has fired nothing, and the right bunny has played
        // pew exactly once.
        Assert.Equal("f10", left.GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal(-0.3f, fired.transform.position.x, 3);
        Assert.Equal(0.3f, GameObject.Find("bullet2(Clone)").transform.position.x, 3);
        Assert.Null(GameObject.Find("unseen(Clone)"));
        Assert.Equal("pew", right.GetComponent<AudioSource>().oneShots.Single().name);
        Engine.Step();
        // One step later the shot moves left at 5, and 1.12 s after that it must be gone.
        Assert.Equal(-5, fired.rigidbody.velocity.x, 3);
        Run(1.12f);
        Assert.True(!fired);
    }

    [Fact]
    public void ShotsArePushedBothWaysAndRocksLastTwoSeconds()
    {
        var shots = new[] { typeof(bulletforce), typeof(bulletforce2), typeof(rockforce), typeof(rockforce2) }.Select(t =>
        {
            var g = new GameObject(t.Name);
            g.AddComponent<Rigidbody>().useGravity = false;
            g.AddComponent(t);
            return g;
        }).ToArray();
        // After 0.04 s the plain variants move left at 5 and the 2 variants right at 5. At 1.14 s
        // only the bullets are gone, and by 2.04 s the rocks are too, so bullets last under 1.14 s
        // and rocks between 1.14 and 2.04 s.
        Run(0.04f);
        Assert.Equal(new[] { -5f, 5, -5, 5 }, shots.Select(s => s.rigidbody.velocity.x));
        Run(1.1f);
        Assert.Equal(new[] { false, false, true, true }, shots.Select(s => (bool)s));
        Run(0.9f);
        Assert.True(!shots[2] && !shots[3]);
    }

    [Fact]
    public void StompKillsTheEnemyAndBouncesThePlayer()
    {
        // Gravity is off for every body, so only a stomp changes the panda's vertical velocity.
        var panda = Panda(50, 50);
        panda.rigidbody.useGravity = false;
        var feet = Box("feet", 0, 0, 1, 1, trigger: true);
        feet.AddComponent<enemykiller>();
        var bat = Box("bat", 5, 3);
        bat.AddComponent<Rigidbody>().useGravity = false;
        var ai = bat.AddComponent<batAI>();
        // All seven waypoints and currentPosition are set to this one spot at the bat's own place,
        // so the bat stays put until spot moves.
        var spot = new GameObject("spot").transform;
        spot.position = bat.transform.position;
        (ai.p0, ai.p1, ai.p2, ai.p3, ai.p4, ai.p5, ai.p6, ai.currentPosition) = (spot, spot, spot, spot, spot, spot, spot, spot);
        var enemy = Box("armadillo", 5, 0, 1, 1, "Hit");
        enemy.AddComponent<Rigidbody>().useGravity = false;
        enemy.AddComponent<armadillomove>();
        var crate = Box("crate", 5, -3);
        crate.AddComponent<Rigidbody>().useGravity = false;
        Engine.Step();
        // With the armadillo placed in the feet trigger, two steps later it is destroyed and the
        // panda moves up at 400 * 0.02 = 8.
        enemy.transform.position = feet.transform.position;
        Engine.Step();
        Engine.Step();
        Assert.True(!enemy);
        Assert.Equal(400 * 0.02f, panda.rigidbody.velocity.y, 3);

        // Velocity is cleared so the crate case can show that no bounce happens: a crate in the
        // feet survives, the panda stays at 0 and the engine records no errors.
        panda.rigidbody.velocity = Vector3.zero;
        crate.transform.position = feet.transform.position;
        Engine.Step();
        Engine.Step();
        Assert.True(crate);
        Assert.Equal(0, panda.rigidbody.velocity.y, 3);
        Assert.Empty(Engine.Errors);

        // Moving the shared spot onto the feet draws the bat there. After three steps it is
        // destroyed with the same upward velocity of 8.
        spot.position = feet.transform.position;
        Engine.Step();
        Engine.Step();
        Engine.Step();
        Assert.True(!bat);
        Assert.Equal(400 * 0.02f, panda.rigidbody.velocity.y, 3);
    }

    [Fact]
    public void TrollPandaOnSceneThreeShowsPanda2ForTwoSeconds()
    {
        // Level3 is loaded before the player and troll are built.
        Levels();
        Engine.LoadLevel("Level3");
        var player = Walker();
        player.AddComponent<Renderer>();
        player.AddComponent<troll2>().panda1 = Picture("panda1");
        player.GetComponent<troll2>().panda2 = Picture("panda2");
        var troll = Box("troll", 0, 0).AddComponent<trollpanda>();
        Engine.Step();
        var shown = player.GetComponent<Renderer>().material;
        // Each entry happens only while maybe is below 5 and panda1 still shows. Once maybe
        // reaches 5, panda2 is expected, and 2.1 s later panda1 again. If 20 entries never bring
        // maybe to 5, the panda2 check fails.
        for (int i = 0; i < 20 && troll.maybe < 5; i++)
        {
            Assert.Equal("panda1", shown.mainTexture.name);
            Enter(player, troll.gameObject);
        }
        Assert.Equal("panda2", shown.mainTexture.name);
        Run(2.1f);
        Assert.Equal("panda1", shown.mainTexture.name);
    }
}
