/*
 * Holds the shared player health, set to 5 when this component starts; projectiledeath lowers it
 * and spawn restores it.
 */
using UnityEngine;

public class playerhealth : MonoBehaviour {

	[System.NonSerialized]
public static int phealth;
	public void Start() => phealth=5;

    public void Update()
	{
	}
}
