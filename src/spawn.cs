/*
 * Spawns the player prefab at spawnPoint on start, and at spawnPoint2 whenever the static death
 * flag is set. Each spawn resets health to 5 and the hit colour. Both spawns clear death, so
 * Update respawns once per death, and both tell the Main Camera to findtarget.
 */
using UnityEngine;

public class spawn : MonoBehaviour
{
	public Transform spawnPoint;
	public Transform spawnPoint2;
	public Transform prefab;
	public int spawned;
	[System.NonSerialized]
	public static bool death=true;
	
	public void Start() => Spawn();
    public void Update()
	{
		if (death){
			var mainCamera = GameObject.Find("Main Camera");
			mainCamera.SendMessage("placeholder");
			Spawn2();
		}
	}
	
	public void Spawn()
	{
		hitcolor.hcoloron=0;
		playerhealth.phealth = 5;
		transform.position = spawnPoint.position;
		Instantiate(prefab, transform.position, transform.rotation);
		spawned=1;
		death=false;
		var mainCamera = GameObject.Find("Main Camera");
		mainCamera.SendMessage("findtarget");
	}
	public void Spawn2()
	{
		hitcolor.hcoloron=0;
		playerhealth.phealth = 5;
		transform.position = spawnPoint2.position;
		Instantiate(prefab, transform.position, transform.rotation);
		spawned=1;
		death=false;
		var mainCamera = GameObject.Find("Main Camera");
		mainCamera.SendMessage("findtarget");
	}
}
