/*
 * Tests the movement scripts on box floors: PlatformerController with PlatformerPushBodies for
 * walking, running, jumping, respawning, riding platforms and pushing bodies, and the move and
 * collision pair on a CharacterController. Platformer spawns a runner and lets it settle for 0.1
 * s. Apex measures how high one jump rises.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MoverTests : Scene
{
    static PlatformerController Platformer(float x, float y)
    {
        var g = new GameObject("runner");
        var c = g.AddComponent<PlatformerController>();
        g.AddComponent<PlatformerPushBodies>();
        c.spawnPoint = new GameObject("spawnPoint").transform;
        c.spawnPoint.position = new Vector3(x, y, 0);
        Run(0.1f);
        return c;
    }

    /// <summary>
    /// Presses Space and steps 150 times, keeping the highest y reached. It returns the rise above
    /// the starting height.
    /// </summary>
    static float Apex(PlatformerController c, bool hold)
    {
        float start = c.transform.position.y, top = start;
        Input.Press(KeyCode.Space);
        for (int i = 0; i < 150; i++)
        {
            Engine.Step();
            // Without hold, Space is released after the first step, which makes the jump a tap.
            if (!hold) Input.Release(KeyCode.Space);
            top = Mathf.Max(top, c.transform.position.y);
        }
        // The release clears Space so that later steps see no held key.
        Input.Release(KeyCode.Space);
        return top - start;
    }

    [Fact]
    public void PlatformerSpawnsWalksRunsJumpsLandsAndRespawns()
    {
        Box("floor", 0, 0, 60, 1);
        var c = Platformer(0, 1.5f);
        Assert.Equal(new Vector3(0, 1.5f, 0).ToString(), c.transform.position.ToString());
        Input.Press(KeyCode.D);
        Run(1);
        float walked = c.transform.position.x;
        // One second holding D should cover 2.4 to 3 units. The next second with LeftAlt also held
        // should cover 5 to 6 more.
        Assert.InRange(walked, 2.4f, 3);
        Input.Press(KeyCode.LeftAlt);
        Run(1);
        Input.Release(KeyCode.LeftAlt);
        Input.Release(KeyCode.D);
        Assert.InRange(c.transform.position.x - walked, 5, 6);
        Input.Press(KeyCode.Space);
        Engine.Step();
        Assert.True(c.IsJumping());
        Input.Release(KeyCode.Space);
        Run(1);
        Assert.False(c.IsJumping());
        Assert.True(c.jump.reachedApex);
        c.SendMessage("OnDeath");
        Assert.Equal(new Vector3(0, 1.5f, 0).ToString(), c.transform.position.ToString());
    }

    [Fact]
    public void JumpHeightBufferingAndRepeatTime()
    {
        Box("floor", 0, 0, 60, 1);
        var c = Platformer(0, 1.5f);
        Assert.InRange(Apex(c, false), 0.9f, 1.1f);
        Assert.InRange(Apex(c, true), 1.9f, 2.2f);
        // From 1 unit above the resting height of 1.5, a Space tap is not kept until landing. From
        // 0.05 above it is kept, and the jump starts within 0.1 s.
        c.transform.position = new Vector3(0, 2.5f, 0);
        Tap(KeyCode.Space);
        Run(1);
        Assert.False(c.IsJumping());
        c.transform.position = new Vector3(0, 1.55f, 0);
        Tap(KeyCode.Space);
        Run(0.1f);
        Assert.True(c.IsJumping());
        Run(1);
        // A repeatTime of 5 blocks a new jump so soon after the last one.
        c.jump.repeatTime = 5;
        Tap(KeyCode.Space);
        Assert.False(c.IsJumping());
    }

    [Fact]
    public void PlatformerRidesPlatformsAndPushesOnlyLooseBodiesBeside()
    {
        var platform = Box("platform", 0, 0, 4, 1);
        var c = Platformer(0, 1.5f);
        // The platform moves 0.02 per step for 50 steps, which is 1 unit, and the rider is
        // expected to end near x 1.
        for (int i = 0; i < 50; i++)
        {
            platform.transform.position += new Vector3(0.02f, 0, 0);
            Engine.Step();
        }
        Assert.Equal(1, c.transform.position.x, 1);
        var crate = Box("crate", 1, 0, 1, 1);
        crate.AddComponent<Rigidbody>().useGravity = false;
        Run(0.5f);
        // A crate beneath the rider stays unpushed, with zero velocity.
        Assert.Equal(Vector3.zero.ToString(), crate.rigidbody.velocity.ToString());
        var wall = Box("still", 3.2f, 1.5f, 1, 1);
        wall.AddComponent<Rigidbody>().isKinematic = true;
        var loose = Box("loose", -1.2f, 1.5f, 1, 1);
        loose.AddComponent<Rigidbody>().useGravity = false;
        Input.Press(KeyCode.D);
        Run(0.5f);
        Input.Release(KeyCode.D);
        Input.Press(KeyCode.A);
        Run(1);
        // The runner walks right toward the kinematic box at x 3.2, then left toward the loose one
        // at -1.2, both at its own height. Only the loose body gains velocity, and it is to the
        // left.
        Assert.Equal(0, wall.rigidbody.velocity.x);
        Assert.True(loose.rigidbody.velocity.x < 0);
    }

    [Fact]
    public void CharacterMoverWalksJumpsAndFallsAndReportsContacts()
    {
        Box("floor", 0, 0, 60, 1);
        var g = new GameObject("mover");
        g.transform.position = new Vector3(0, 2, 0);
        g.AddComponent<CharacterController>();
        g.AddComponent<move>();
        g.AddComponent<collision>();
        var printed = new StringWriter();
        var console = System.Console.Out;
        // Console output is captured so the collision messages can be checked.
        System.Console.SetOut(printed);
        Engine.Step();
        Engine.Step();
        Assert.Contains("Free floating!", printed.ToString());
        Run(1);
        System.Console.SetOut(console);
        Assert.Equal(1.5f, g.transform.position.y, 3);
        // After 1 s the mover rests at y 1.5, and the ground-contact line is printed directly
        // before the ground-only line.
        Assert.Contains("Touching ground!\nOnly touching ground, nothing else!", printed.ToString().Replace("\r", ""));
        Input.Press(KeyCode.D);
        Run(0.5f);
        // Half a second of D is expected to reach x 3, a speed of 6.
        Assert.Equal(3, g.transform.position.x, 1);
        Tap(KeyCode.Space);
        // The expected rise is 12.6 * 0.02 = 0.252: one 0.02 step at a speed of 13 less 20 * 0.02.
        Assert.Equal(1.5f + (13 - 20 * 0.02f) * 0.02f, g.transform.position.y, 3);
    }
}
