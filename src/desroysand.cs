/*
 * Destroys this object on any frame in which something stays in collision with it.
 */
using UnityEngine;

public class desroysand : MonoBehaviour
{
    public void OnCollisionStay(Collision collision) => Destroy(gameObject);
}
