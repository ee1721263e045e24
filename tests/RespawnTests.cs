/*
 * Kills a spawned panda by zeroing the static health and checks that its controller is disabled
 * and that it is destroyed within about three seconds. A replacement must appear at the second
 * spawn point with health back at 5, and the following camera must move to it while keeping its z.
 */
using UnityEngine;
using Xunit;

public class RespawnTests : Scene
{
    [Fact]
    public void DeadPandaRespawnsAtTheSecondPointAndTheCameraFollowsTheNewOne()
    {
        Box("floor", 0, 0, 20, 1);
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<camerafollow>();
        var prefab = Panda(0, 0);
        prefab.gameObject.AddComponent<killplayer>();
        prefab.gameObject.AddComponent<playerhealth>();
        // An inactive prefab is skipped by FindWithTag, so the lookups below return only spawned
        // copies.
        prefab.gameObject.SetActive(false);
        var spawner = new GameObject("spawner").AddComponent<spawn>();
        spawner.spawnPoint = new GameObject("start").transform;
        spawner.spawnPoint.position = new Vector3(1, 1, 0);
        spawner.spawnPoint2 = new GameObject("checkpoint").transform;
        spawner.spawnPoint2.position = new Vector3(5, 1, 0);
        spawner.prefab = prefab.transform;

        Run(0.04f);
        var first = GameObject.FindWithTag("Player");
        Assert.Equal(1, first.transform.position.x, 3);
        Assert.Equal(new Vector3(1, first.transform.position.y, -10).ToString(), camera.transform.position.ToString());

        playerhealth.phealth = 0;
        Engine.Step();
        Assert.False(first.GetComponent<Pandamove>().enabled);
        Run(3.1f);
        // A destroyed object compares equal to null, so this checks that the first panda is gone,
        // not that the reference was lost.
        Assert.True(first == null);
        var second = GameObject.FindWithTag("Player");
        Assert.Equal(5, second.transform.position.x, 3);
        Assert.Equal(5, playerhealth.phealth);
        Assert.Equal(5, camera.transform.position.x, 3);
        Assert.Equal(-10, camera.transform.position.z);
    }
}
