/*
 * Launches the object right with a single force of 250 and removes it after 2 seconds.
 */
using UnityEngine;

public class rockforce2 : MonoBehaviour
{
    public void Start()
    {
        rigidbody.AddForce(Vector3.right * 250);
        Destroy(gameObject,2);
    }

    public void Update()
    {
    }
}
