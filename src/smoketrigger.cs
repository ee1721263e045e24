/*
 * On each entry by the player, resets this object's rotation and spawns prefab 0.61 up and 1.4
 * toward negative z from it, with no rotation.
 */
using UnityEngine;

public class smoketrigger : MonoBehaviour {

	public Transform prefab;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			transform.rotation = Quaternion.identity;
			Vector3 positionOffset = new Vector3(0f, 0.61f, -1.4f);
			Instantiate(prefab, transform.position+positionOffset, transform.rotation);
			
		}
	}
			}
