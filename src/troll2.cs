/*
 * Shows panda1; running the Troll coroutine swaps to panda2 for two seconds, then Untroll puts
 * panda1 back.
 */
using UnityEngine;
using System.Collections;

public class troll2 : MonoBehaviour {

	public Texture2D panda1;
	public Texture2D panda2;

	void Start () {
		this.renderer.material.mainTexture = panda1;
	}
	
	IEnumerator Troll() {
		this.renderer.material.mainTexture = panda2;
		yield return new WaitForSeconds(2);
		Untroll ();
	}
	
	void Untroll() {
		this.renderer.material.mainTexture = panda1;
	}
}
