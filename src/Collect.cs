/*
 * Destroys itself at start if ItemHandler already lists its id; when the player enters the
 * trigger, it adds one food, saves the count, spawns a prefab nearby and records its id for the
 * level.
 */
using UnityEngine;

public class Collect : MonoBehaviour {

	public int savefood;
	public Transform prefab;

	public int id;

	void Start(){
		//check if we have this item
		if (ItemHandler.instance.CheckItem (id)) {
			Destroy(gameObject);
		}

	}

	void OnTriggerEnter (Collider other) 
	{
		if(other.gameObject.CompareTag("Player")){
		collectables.food++;
			transform.rotation = Quaternion.identity;
			Vector3 offset = new Vector3 (0, 0.22f, -0.4f);
			Instantiate (prefab, transform.position + offset, transform.rotation);
		PlayerPrefs.SetInt("foodsave", collectables.food);

			//add our item to the list
			ItemHandler.instance.currentData.Push (id);
		// Destroy only takes effect at the end of the frame, so SaveLevel below still runs.
		Destroy(gameObject);

			ItemHandler.instance.SaveLevel ();

		}
	
	}
}
