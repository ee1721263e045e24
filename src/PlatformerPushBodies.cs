using UnityEngine;

[System.Serializable]
public class PlatformerPushBodies : MonoBehaviour
{
    //if the collider hits a rigidbody, push it aka moving objects
    public float pushPower = 0.5f;
    /// <summary>
    /// -1 sets every bit, so all layers are pushable by default.
    /// </summary>
    public LayerMask pushLayers = -1;
    private PlatformerController controller;

    public virtual void Start()
    {
        // Needs a PlatformerController on the same object, since hits read its speed.
        controller = GetComponent(typeof(PlatformerController)) as PlatformerController;
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;

        // no rigidbody
        if (body == null || body.isKinematic)
            return;

        // only push bodies in the push layers
        int bodyLayerMask = 1 << body.gameObject.layer;
        if ((bodyLayerMask & pushLayers.value) == 0)
            return;

        // We dont want to push objects below us
        if (hit.moveDirection.y < -0.3f)
            return;

        // Calculate push direction from move direction,
        // we only push objects to the sides never up and down
        Vector3 pushDir = hit.moveDirection;
        // Dropping y keeps the push horizontal even when the hit comes at an angle.
        pushDir.y = 0;

        // If you know how fast your character is trying to move,
        // then you can also multiply the push velocity by that.
        body.velocity = pushDir * pushPower * Mathf.Min(controller.GetSpeed(), controller.movement.walkSpeed);
    }
}
