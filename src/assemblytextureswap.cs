/*
 * On the first player collision, switches to monitor2 and spawns one random prefab below and
 * behind; the spawned flag keeps later collisions from spawning again.
 */
using UnityEngine;

public class assemblytextureswap : MonoBehaviour {

	public Texture2D monitor1;
	public Texture2D monitor2;
	public Transform [] prefab;
	public int indexT;
    private int spawned;



	// Use this for initialization
	void Start () {
	renderer.material.mainTexture = monitor1;
    spawned = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter(Collision other)
	{
		// The integer Random.Range excludes its upper bound, so indexT is 0 to 4 and prefab needs
		// at least five entries.
		indexT =Random.Range(0,5);

        if (other.gameObject.CompareTag("Player")) {
			renderer.material.mainTexture = monitor2;

            if (spawned == 0) {
                Vector3 offset = new Vector3(0, -0.6f, -0.4f);
                Instantiate(prefab[indexT], transform.position + offset, transform.rotation);
                spawned = 1;
            }
				}


    }
}
