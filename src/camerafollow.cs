using UnityEngine;

/// <summary>
/// On the Main Camera: spawn sends findtarget when a panda appears, and placeholder after the old
/// one has been removed, just before the new one is made; the camera keeps its own z.
/// </summary>
public class camerafollow : MonoBehaviour
{
	public Transform target;

	public void findtarget() => target = GameObject.FindWithTag("Player").transform;

	public void placeholder() => target = null;

	public void LateUpdate()
	{
		if (target != null)
			transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
	}
}
