/*
 * Slides the object right at one world unit per second, independent of frame rate.
 */
using UnityEngine;

public class move2 : MonoBehaviour 
{
	
	void Update () 
	{
	transform.position += Vector3.right * Time.deltaTime * 1f;
	
	}
}
