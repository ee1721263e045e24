/*
 * Plays a random clip from clipStorage when a Player-tagged object starts colliding with this
 * object.
 */
using UnityEngine;

public class bongosound : MonoBehaviour {
	public AudioClip[] clipStorage;
	public void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("Player"))
		audio.PlayOneShot(clipStorage[Random.Range(0,clipStorage.Length)]);
	}
}
