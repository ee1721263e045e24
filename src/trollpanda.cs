using UnityEngine;

public class trollpanda : MonoBehaviour {

	public int maybe;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collision){
    // Only scene 3 rerolls 0 to 9, a one-in-two trigger; elsewhere maybe keeps its value.
    if (Application.loadedLevel == 3)
        maybe = Random.Range(0, 10);

	if(maybe >= 5)
		{
			GameObject player = GameObject.FindWithTag("Player");
			player.BroadcastMessage("Troll");
			print(maybe);
		}
	}
}
