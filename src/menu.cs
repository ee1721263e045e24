/*
 * Draws the background over a fixed 1280 by 720 area each GUI pass and loads Level1 when the
 * button is clicked.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	public Texture menubg;
	public Texture btnTexture;
    public GUISkin skin = null;

	void OnGUI()
	{


		GUI.skin = skin;

        GUI.DrawTexture(new Rect(0, 0, 1280, 720), menubg);
        if (GUI.Button(new Rect(600, 480, 300, 70), btnTexture))
        {
            Application.LoadLevel("Level1");
        }
    }

}
