/*
 * Launches the object right with a single force of 250 and destroys it 1.1 seconds later.
 */
using UnityEngine;

public class bulletforce2 : MonoBehaviour
{
    public void Start()
    {
        rigidbody.AddForce(Vector3.right * 250);
        Destroy(gameObject,1.1f);
    }

    public void Update()
    {
    }
}
