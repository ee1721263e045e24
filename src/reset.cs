using UnityEngine;

public class reset : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Wipes saved food and collected items each time this scene starts.
		PlayerPrefs.DeleteAll ();
	}

}
