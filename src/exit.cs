using UnityEngine;

public class exit : MonoBehaviour {

   void Awake() {
       // Kept across scene loads so Escape and R work in every level.
       DontDestroyOnLoad( this );
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) { 
			Application.LoadLevel("menu");
			
		}

		if (Input.GetKey(KeyCode.R)) { 
			PlayerPrefs.DeleteAll();
			
		}
	}


}
