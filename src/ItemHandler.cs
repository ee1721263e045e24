using UnityEngine;

public class ItemHandler : MonoBehaviour {
	[System.NonSerialized]
	public static ItemHandler instance;

	public int level;
	//List of the items we have for this level
	public UnityScript.Lang.Array currentData = new UnityScript.Lang.Array ();


	void OnApplicationQuit() {
		//We dont want this to be a singleton that goes across scenes, we want it to reset
		instance = null;
	}

	void Start () {
		// Seeded from save so SaveLevel rewrites earlier ids along with new ones.
		currentData = LoadLevel ();
	}

	public bool CheckItem(int id){
		//find the id within our current level dictionary
		string data = PlayerPrefs.GetString("Level" + level);

		string[] items = data.Split('|');
		foreach (string item in items) {
			// Compares as text, so id 7 matches the saved entry "7".
			if(item == id.ToString()){
				return true;
			}
		}

		return false;
	}

	public string[] LoadLevel(){
		string data = PlayerPrefs.GetString("Level" + level);
		return data.Split ('|'); 
	}

	/// <summary>
	/// Joins ids with '|' and no trailing separator: 3 and 7 save as "3|7".
	/// </summary>
	public void SaveLevel(){
		string data = null;
		int i = 0;
		foreach (var item in currentData) {
			data += item;

			if(i+1 != currentData.length){
				data += "|";
			}
			i++;
		}

		PlayerPrefs.SetString("Level" + level, data);

		currentData = LoadLevel ();
	}
	// Use this for initialization
	void Main () {
		instance = FindObjectOfType(typeof(ItemHandler)) as ItemHandler;
		if (instance == null) {
			Debug.Log("Problem with ItemHandler");
		}
	}
}
