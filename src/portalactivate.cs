/*
 * Plays this object's animation 0.1 seconds after the player enters its trigger, running
 * OnTriggerEnter as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class portalactivate : MonoBehaviour
{
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			yield return new WaitForSeconds(0.1f);
			animation.Play();
		}
	}
}
