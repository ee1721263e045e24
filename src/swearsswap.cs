using UnityEngine;

public class swearsswap : MonoBehaviour {


	public Texture2D swearT;



	// Use this for initialization
	void Start () {
	renderer.material.mainTexture = swearT;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Schedules removal of this object one second later; runs every frame.
		Destroy(gameObject,1f);
	}
}
