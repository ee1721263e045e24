using UnityEngine;

[System.Serializable]
public class enemykiller : MonoBehaviour
{
public virtual void OnTriggerEnter (Collider other) {
	if(other.gameObject.CompareTag("Hit"))
	{other.SendMessage("Kill"); GameObject g = GameObject.FindWithTag("Player"); g.SendMessage("Jump4");}
	// The leading slash makes Find match a root object named bat; only that bat entering counts.
	if(other.gameObject == GameObject.Find("/bat"))
	{other.SendMessage("Kill"); GameObject g = GameObject.FindWithTag("Player"); g.SendMessage("Jump4");}
}
}
