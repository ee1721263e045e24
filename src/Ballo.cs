/*
 * Each frame, while the left mouse button is held, pushes the Player-tagged object with a force of
 * 20 opposite to the ray from the camera through the mouse position.
 */
using UnityEngine;

public class Ballo : MonoBehaviour
{
    public GameObject Pallo;
    public void Update()
    {
        int pushMode = 0;
        Ray ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        GameObject player = GameObject.FindWithTag("Player");
        if (pushMode == 1)
        {
            if (Input.GetMouseButtonDown(0))
                player.rigidbody.AddForce(ray.direction * -200);
        }
        if (pushMode == 0)
        {
            if (Input.GetMouseButton(0))
                player.rigidbody.AddForce(ray.direction * -20);
        }
    }
}
