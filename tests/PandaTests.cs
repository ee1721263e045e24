/*
 * Drives the panda controller and several earlier controller versions through walking, side-ray
 * blocking, hopping and their sounds, stepping the engine in 0.02 s frames. Hop strength is read
 * back from the upward velocity just after a hop begins, with one step of gravity added back.
 * Walls are placed at measured distances so each test pins down the reach at which a ray stops
 * sideways motion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PandaTests : Scene
{
    [Theory]
    [InlineData(typeof(Pandamove))]
    [InlineData(typeof(moveb))]
    public void WalksUntilAWallIsWithinReachAndHopsOnTheFloor(System.Type controller)
    {
        // The floor's top is at 0.5, where a panda of height 1 at y 1 stands, and the wall's left
        // face is at 2.5.
        Box("floor", 0, 0, 20, 1);
        Box("wall", 3, 2, 1, 4);
        var panda = Panda(0, 1, controller);
        float highest = 0;
        Input.Press(KeyCode.D);
        // Twenty-five steps at 0.06 each put the panda near 1.5. The highest y is tracked during
        // the loop because a hop may be over by the time it ends.
        for (int i = 0; i < 25; i++) { Engine.Step(); highest = Mathf.Max(highest, panda.transform.position.y); }
        Assert.InRange(panda.transform.position.x, 1.4f, 1.6f);
        Run(2);
        Input.Release(KeyCode.D);
        // Moving 0.06 at a time, the panda reaches 2.10 with the face 0.40 away. It moves once
        // more to 2.16 and stops there, with the face 0.34 ahead and within reach.
        Assert.InRange(panda.transform.position.x, 2.14f, 2.22f);
        Assert.True(highest > 1.05f);
        Assert.Contains("hop", panda.audio.oneShots.Select(c => c.name));
    }

    static float NextHop(MonoBehaviour panda)
    {
        // Waits out the current rise, then waits for the next upward velocity; each loop is capped
        // at 300 steps so a panda that never hops ends the test instead of hanging.
        for (int i = 0; i < 300 && panda.rigidbody.velocity.y > 0; i++) Engine.Step();
        for (int i = 0; i < 300 && panda.rigidbody.velocity.y <= 0; i++) Engine.Step();
        // The step that applies the hop also applies one step of gravity, so 9.81 times 0.02 is
        // added back to recover force times 0.02.
        return panda.rigidbody.velocity.y + 9.81f * 0.02f;
    }

    [Fact]
    public void HopForceFollowsSpaceAndSurfaceWithItsSound()
    {
        var floor = Box("floor", 0, 0, 20, 1);
        var panda = (Pandamove)Panda(0, 1);
        Assert.Equal(160 * 0.02f, NextHop(panda), 3);
        Input.Press(KeyCode.Space);
        Assert.Equal(480 * 0.02f, NextHop(panda), 3);
        floor.tag = "bigjump";
        Assert.Equal(960 * 0.02f, NextHop(panda), 3);
        Input.Release(KeyCode.Space);
        Assert.Equal(400 * 0.02f, NextHop(panda), 3);
        Assert.Equal(new[] { "hop", "bighop", "padhop", "hop" }, panda.audio.oneShots.Select(c => c.name));
        panda.rigidbody.velocity = Vector3.zero;
        panda.SendMessage("Jump4");
        Engine.Step();
        Assert.Equal(400 * 0.02f, panda.rigidbody.velocity.y + 9.81f * 0.02f, 3);
    }

    [Theory]
    [InlineData(typeof(Pandamove))]
    [InlineData(typeof(moveb))]
    [InlineData(typeof(backup5))]
    [InlineData(typeof(backupworking))]
    public void SideRaysBlockAt035AndClearFrom036OrWithNoHit(System.Type controller)
    {
        var panda = Panda(0, 1, controller);
        panda.rigidbody.useGravity = false;
        // A zero-width wall at x 0.35 puts its face exactly 0.35 from the panda's centre.
        var wall = Box("wall", 0.35f, 1, 0, 4);
        Engine.Step();
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(0, panda.transform.position.x);
        wall.transform.position = new Vector3(0.355f, 1, 0);
        Engine.Step();
        Engine.Step();
        Assert.Equal(0, panda.transform.position.x);
        wall.transform.position = new Vector3(0.36f, 1, 0);
        Engine.Step();
        Engine.Step();
        // At 0.36 the wall is out of reach, and the two steps yield one 0.06 move.
        Assert.Equal(0.06f, panda.transform.position.x, 4);
        // Risen above the wall's top at 3, as on a hop over it, neither ray hits anything.
        panda.transform.position = new Vector3(0.06f, 3.6f, 0);
        Engine.Step();
        Engine.Step();
        Assert.Equal(0.12f, panda.transform.position.x, 4);
    }

    [Fact]
    public void HopsOnlyWithAFootNearTheGroundAndSoundsForPickupsAndHits()
    {
        var panda = Panda(0, 1);
        panda.rigidbody.useGravity = false;
        // The post's left face at 0.3 touches the panda's right side, and that side contact must
        // not count as footing.
        Box("post", 0.8f, 1, 1, 4);
        // With its top at 0.4 the ground leaves a 0.1 gap under the panda's bottom at 0.5, so no
        // hop happens; moved to y 0, its top meets the panda.
        var ground = Box("ground", 0, -0.1f, 4, 1);
        Run(0.5f);
        Assert.Equal(0, panda.rigidbody.velocity.y);
        ground.transform.position = new Vector3(0, 0, 0);
        Run(0.3f);
        Assert.True(panda.rigidbody.velocity.y > 0);
        var player = panda.gameObject;
        Enter(player, Box("food", 5, 5, 1, 1, "Collective", true));
        Enter(player, Box("spikes", 8, 8, 1, 1, "Hit", true));
        Assert.Equal(new[] { "hop", "Collective", "Hit" }, panda.audio.oneShots.Select(c => c.name));
    }

    [Theory]
    [InlineData(typeof(backup), 240)]
    [InlineData(typeof(backup3), 320)]
    [InlineData(typeof(backup4), 320)]
    [InlineData(typeof(backup5), 320)]
    [InlineData(typeof(backupworking), 320)]
    [InlineData(typeof(player), 240)]
    public void EarlierVersionsWalljumpOnlyWithAFullCooldown(System.Type version, float force)
    {
        var panda = Walker();
        panda.AddComponent<ConstantForce>();
        panda.AddComponent(version);
        // Run(1) is 50 steps, so with the tap and the step after it about 1.04 s have passed, and
        // no hop comes yet.
        Run(1);
        Tap(KeyCode.Space);
        Engine.Step();
        Assert.Equal(0, panda.rigidbody.velocity.y);
        // Ten more steps bring the time past 1.2 s, and the same tap now gives force times 0.02.
        Run(0.2f);
        Tap(KeyCode.Space);
        Engine.Step();
        Assert.Equal(force * 0.02f, panda.rigidbody.velocity.y, 3);
        if (version != typeof(player)) return;
        // Holding M for 25 steps carries the player version from x 50 to about 52.
        Input.Press(KeyCode.M);
        Run(0.5f);
        Assert.Equal(52, panda.transform.position.x, 1);
    }

    [Fact]
    public void EarlierVersionsFreeABlockOrForceOnceNothingHoldsIt()
    {
        // backup4 in the air over the ground, with a ledge under its lower right corner.
        Box("ground", 0, 0, 20, 1);
        // The ledge spans x 0.15 to 1.15 and tops out at 4.45, just under the panda's bottom at
        // 4.5.
        Box("ledge", 0.65f, 4, 1, 0.9f);
        var panda = Panda(0, 5, typeof(backup4));
        panda.rigidbody.useGravity = false;
        Engine.Step();
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(0, panda.transform.position.x);
        Input.Release(KeyCode.D);
        // Walked away until the corner ray misses.
        Input.Press(KeyCode.A);
        Run(0.6f);
        Input.Release(KeyCode.A);
        var start = panda.transform.position;
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(start.x + 0.06f, panda.transform.position.x, 4);
        // A wall 0.35 ahead blocks the side ray; risen above it, the ray misses.
        Input.Release(KeyCode.D);
        Box("wall", panda.transform.position.x + 0.45f, 5, 0.2f, 1);
        Engine.Step();
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(start.x + 0.06f, panda.transform.position.x, 4);
        // Raised by 1.2, the panda spans y 5.7 to 6.7, clear of the wall's 4.5 to 5.5.
        panda.transform.position += Vector3.up * 1.2f;
        Engine.Step();
        Engine.Step();
        Assert.Equal(start.x + 0.12f, panda.transform.position.x, 4);
        Input.Release(KeyCode.D);

        // backup3: its lower corner ray alone blocks, though the upper one misses.
        Box("ledge", 50.65f, 4, 1, 0.9f);
        var other = Panda(50, 5, typeof(backup3));
        other.rigidbody.useGravity = false;
        Engine.Step();
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(50, other.transform.position.x);
        Input.Release(KeyCode.D);

        // backup: D released in a frame with no physics step still ends the push.
        var push = Walker().AddComponent<ConstantForce>();
        push.gameObject.AddComponent<backup>();
        Engine.Step();
        Input.Press(KeyCode.D);
        Engine.Step();
        Assert.Equal(5, push.relativeForce.x);
        Input.Release(KeyCode.D);
        Engine.Step(0.01f);
        Engine.Step();
        Assert.Equal(0, push.relativeForce.x);
    }
}
