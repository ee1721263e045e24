/*
 * Movement tuning for a PlatformerController, kept as a plain serializable class so that its
 * speeds, gravity and smoothing rates are saved with a component holding it in a field. The
 * NonSerialized fields hold per-run motion and collision state, which Unity's serializer skips and
 * which starts at the defaults here.
 */
using UnityEngine;

/// <summary>
/// PlatformerController's movement tuning, with the state it keeps while running.
/// </summary>
[System.Serializable]
public class PlatformerControllerMovement
{
    public float walkSpeed = 3.0f;
    public float runSpeed = 6.0f;
    public float inAirControlAcceleration = 1.0f;
    public float gravity = 20.0f;
    public float maxFallSpeed = 20.0f;
    public float speedSmoothing = 10.0f;
    public float rotationSmoothing = 10.0f;

    [System.NonSerialized]
    public Vector3 direction = Vector3.zero;
    [System.NonSerialized]
    public float verticalSpeed = 0.0f;
    [System.NonSerialized]
    public float speed = 0.0f;
    [System.NonSerialized]
    public bool isMoving = false;
    [System.NonSerialized]
    public CollisionFlags collisionFlags;
    [System.NonSerialized]
    public Vector3 velocity;
    [System.NonSerialized]
    public Vector3 inAirVelocity = Vector3.zero;
    [System.NonSerialized]
    public float hangTime = 0.0f;
}
