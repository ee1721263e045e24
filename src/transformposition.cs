/*
 * Reacts to entering tagged trigger zones by sending sound and camera messages, then after a delay
 * teleports the object to transformpoint or loads a level.
 */
using UnityEngine;
using System.Collections;

public class transformposition : MonoBehaviour 
{	
public Transform transformpoint;
public Transform transformpoint2;
public Transform transformpoint3;
public int Uwtravel;


public void Awake () 
{
// Read once here; PlayerPrefs.GetInt returns 0 when the key is absent, which keeps the TransformUW
// trigger shut.
Uwtravel = PlayerPrefs.GetInt("ncreadysave");
}


/// <summary>
/// Declared as IEnumerator, so Unity runs it as a coroutine and the waits delay only this handler.
/// </summary>
public IEnumerator OnTriggerEnter(Collider other)
{
if(other.gameObject.CompareTag("TransformT"))
{
GameObject ambient = GameObject.Find("ambientsound");
ambient.SendMessage("PlayA");
GameObject target = GameObject.Find("Main Camera");
target.SendMessage("Switch");
yield return new WaitForSeconds (5);
transform.position = transformpoint.position;
}

if(other.gameObject.CompareTag("TransformB"))
{
GameObject ambient2 = GameObject.Find("ambientsound");
ambient2.SendMessage("StopA");
GameObject target2 = GameObject.Find("Main Camera");
target2.SendMessage("Switch2");
yield return new WaitForSeconds (1);
Application.LoadLevel("Level1");
}

if(other.gameObject.CompareTag("TransformUW")&& Uwtravel == 1)
{
yield return new WaitForSeconds (1);
Application.LoadLevel("Level2");
}
}

	


}
