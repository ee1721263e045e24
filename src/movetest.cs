/*
 * Raises the object one world unit per second; Start does nothing.
 */
using UnityEngine;

public class movetest : MonoBehaviour 
{

	
	 public void Start () 
	 {
	 
	 }


	 public void Update () 
	 {
	transform.position += Vector3.up * Time.deltaTime * 1f;
	}
}
