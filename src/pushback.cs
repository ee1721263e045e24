/*
 * Pushes the player to the right with a single force of 200 when it enters this trigger.
 */
using UnityEngine;

public class pushback : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            other.rigidbody.AddForce(Vector3.right * 200);
    }
}
