/*
 * Moves a CharacterController as a 2D platformer character, with smoothed running, buffered jumps
 * and moving-platform carry. Each Update records a jump press, sets horizontal speed and
 * direction, applies gravity, then starts a jump if one is due. It then carries the character by
 * its platform's motion and makes a single Move call combining horizontal, vertical and in-air
 * velocity. OnControllerColliderHit runs during that Move and records the platform for the next
 * frame. DidJump, reached through SendMessage, sets the jump state that gravity, landing and the
 * particle effects read.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("2D Platformer/Platformer Controller")]
public class PlatformerController : MonoBehaviour
{
    public bool canControl = true;
    public Transform spawnPoint;
    public PlatformerControllerMovement movement;
    public PlatformerControllerJumping jump;
    
    private CharacterController controller;
    private Transform activePlatform;
    /// <summary>
    /// activeLocalPlatformPoint and activeGlobalPlatformPoint are both taken right after Move; next
    /// frame their difference gives how far the platform moved.
    /// </summary>
    private Vector3 activeLocalPlatformPoint;
    private Vector3 activeGlobalPlatformPoint;
    private Vector3 lastPlatformVelocity;
    /// <summary>
    /// Holds the last emit state, so UpdateEffects only touches the emitters when that state
    /// changes.
    /// </summary>
    private bool areEmittersOn;

    public virtual void Awake()
    {
        movement.direction = transform.TransformDirection(Vector3.forward);

        controller = GetComponent(typeof(CharacterController)) as CharacterController;

        // Spawn reads spawnPoint.position, so spawnPoint must be assigned before Awake runs.
        Spawn();
    }


    public virtual void Spawn()
    {
        // Only speeds are cleared; inAirVelocity and the jump state keep their values.
        movement.verticalSpeed = 0;
        movement.speed = 0;

        transform.position = spawnPoint.position;
    }

    public virtual void OnDeath()
    {
        Spawn();
    }

    public virtual void UpdateSmoothedMovementDirection()
    {
        float h = Input.GetAxisRaw("Horizontal");
        if (!canControl)
            h = 0;

        // Direction is only updated above this threshold, so an idle character keeps facing its
        // last direction.
        movement.isMoving = Mathf.Abs(h) > 0.1f;

        if(movement.isMoving)
            movement.direction = new Vector3(h, 0, 0);

        if (controller.isGrounded)
        {
            // For example, speedSmoothing 10 at deltaTime 0.02 gives 0.2, so speed moves 20% of
            // the way to its target each frame; Lerp clamps values of 1 or more to an instant
            // snap.
            float smoothness = movement.speedSmoothing * Time.deltaTime;
            float targetSpeed = Mathf.Min(Mathf.Abs(h), 1);

            if (Input.GetButton("Fire2") && canControl)
                targetSpeed *= movement.runSpeed;
            else
                targetSpeed *= movement.walkSpeed;

            movement.speed = Mathf.Lerp(movement.speed, targetSpeed, smoothness);

            // hangTime restarts on the ground and grows in the air; GetHangTime exposes it.
            movement.hangTime = 0;
        }
        else
        {
            movement.hangTime += Time.deltaTime;

            // In the air speed is frozen; steering only adds to inAirVelocity, using Sign so input
            // size doesn't matter. Update zeroes it on landing.
            if(movement.isMoving)
                movement.inAirVelocity += new Vector3(Mathf.Sign(h), 0, 0) * Time.deltaTime * movement.inAirControlAcceleration;
        }
    }

    public virtual void FixedUpdate()
    {
        Vector3 position = transform.position;
        position.z = 0;
        transform.position = position;
    }

    public virtual void ApplyJumping()
    {
        // For example, with lastTime 5.0 and repeatTime 0.25, no jump can start before 5.25.
        if (jump.lastTime + jump.repeatTime > Time.time)
            return;

        // The press is buffered: a press at 3.00 with timeout 0.15 still jumps if the character is
        // grounded by 3.15. DidJump sets lastButtonTime to -10 so one press can't jump twice.
        if (controller.isGrounded && jump.enabled && Time.time < jump.lastButtonTime + jump.timeout)
        {
            movement.verticalSpeed = CalculateJumpVerticalSpeed(jump.height);
            movement.inAirVelocity = lastPlatformVelocity;
            SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void ApplyGravity()
    {
        bool jumpButton = Input.GetButton("Jump");

        if (!canControl)
            jumpButton = false;

        // The apex message goes out once per jump, on the first frame vertical speed stops rising.
        if (jump.jumping && !jump.reachedApex && movement.verticalSpeed <= 0.0)
        {
            jump.reachedApex = true;
            SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
        }

        // Holding jump while rising skips gravity, keeping speed constant until extraHeight above
        // the start. For example, a start at y 1 with extraHeight 2 holds until y 3 or a ceiling.
        if (jump.jumping && movement.verticalSpeed > 0.0 && jumpButton && transform.position.y < jump.lastStartHeight + jump.extraHeight && !IsTouchingCeiling())
        {
            return;
        }
        else
        {
            // On the ground speed is set afresh, not accumulated, so no fall speed builds up while
            // standing.
            if (controller.isGrounded)
                movement.verticalSpeed = -movement.gravity * Time.deltaTime;
            else
                movement.verticalSpeed -= movement.gravity * Time.deltaTime;

            movement.verticalSpeed = Mathf.Max(movement.verticalSpeed, -movement.maxFallSpeed);
        }        
    }

    /// <summary>
    /// For example, height 2 and gravity 20 give sqrt(80), about 8.94.
    /// </summary>
    public virtual float CalculateJumpVerticalSpeed(float targetJumpHeight)
    {
        // From the jump height and gravity we deduce the upwards speed 
        // for the character to reach at the apex.
        return Mathf.Sqrt(2 * targetJumpHeight * movement.gravity);
    }

    public virtual void DidJump()
    {
        jump.jumping = true;
        jump.reachedApex = false;
        jump.lastTime = Time.time;
        // ApplyGravity compares against this start height for the extraHeight hold.
        jump.lastStartHeight = transform.position.y;
        jump.lastButtonTime = -10;
    }

    public virtual void UpdateEffects()
    {
        bool wasEmittersTurnedOn = areEmittersOn;
        areEmittersOn = jump.jumping && movement.verticalSpeed > 0.0;

        if (wasEmittersTurnedOn != areEmittersOn)
        {
            // GetComponentsInChildren also returns emitters on this object itself.
            Component[] emitters = GetComponentsInChildren(typeof(ParticleEmitter));
            for (int i = 0; i < emitters.Length; i++)
                ((ParticleEmitter)emitters[i]).emit = areEmittersOn;
        }
    }

    public virtual void Update()
    {
        if (Input.GetButtonDown("Jump") && canControl)
            jump.lastButtonTime = Time.time;

        // ApplyJumping runs after ApplyGravity, so a new jump speed is used this frame before
        // gravity cuts it.
        UpdateSmoothedMovementDirection();

        ApplyGravity();

        ApplyJumping();

        // Moving platform support
        if (activePlatform != null)
        {
            Vector3 newGlobalPlatformPoint = activePlatform.TransformPoint(activeLocalPlatformPoint);
            Vector3 moveDistance = (newGlobalPlatformPoint - activeGlobalPlatformPoint);

            transform.position = transform.position + moveDistance;
            lastPlatformVelocity = (newGlobalPlatformPoint - activeGlobalPlatformPoint) / Time.deltaTime;
        }
        else lastPlatformVelocity = Vector3.zero;

        // Cleared here so only a hit during this frame's Move can set it again.
        activePlatform = null;

        //main move
        Vector3 beforePos = transform.position;

        Vector3 motion = movement.direction * movement.speed + new Vector3(0, movement.verticalSpeed, 0) + movement.inAirVelocity;
        motion *= Time.deltaTime;

        movement.collisionFlags = controller.Move(motion);
        // Velocity is measured from the actual displacement, so walls show up as zero; the
        // platform offset is excluded because beforePos is taken after it.
        movement.velocity = (transform.position - beforePos) / Time.deltaTime;

        if (activePlatform != null)
        {
            activeGlobalPlatformPoint = transform.position;
            activeLocalPlatformPoint = activePlatform.InverseTransformPoint(transform.position);
        }

        // Set rotation to the move direction
        if (movement.direction.sqrMagnitude > 0.01f)
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(movement.direction), Time.deltaTime * movement.rotationSmoothing);

        if (controller.isGrounded)
        {
            movement.inAirVelocity = Vector3.zero;
            if (jump.jumping)
            {
                jump.jumping = false;
                SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);

                Vector3 jumpMoveDir = movement.direction * movement.speed + movement.inAirVelocity;

                // A sqrMagnitude above 0.01 means a magnitude above 0.1.
                if (jumpMoveDir.sqrMagnitude > 0.01f)
                    movement.direction = jumpMoveDir.normalized;
            }
        }

        // Runs after landing clears jumping, so emitters stop on the landing frame.
        UpdateEffects();
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.moveDirection.y > 0.01f)
            return;

        // Only a mostly downward move onto a surface within about 26 degrees of flat counts as
        // standing on a platform.
        if (hit.moveDirection.y < -0.9f && hit.normal.y > 0.9f)
            activePlatform = hit.collider.transform;
    }

    // get the effective movement-speed
    public virtual float GetSpeed()
    {
        return movement.speed;
    }

    // get the movement-velocity
    public virtual Vector3 GetVelocity()
    {
        return movement.velocity;
    }

    // are we moving?
    public virtual bool IsMoving()
    {
        return movement.isMoving;
    }

    // are we jumping?
    public virtual bool IsJumping()
    {
        return jump.jumping;
    }

    // are we touching the ceiling?
    public virtual bool IsTouchingCeiling()
    {
        // The flags come from the last Move call in Update.
        return (movement.collisionFlags & CollisionFlags.Above) != 0;
    }

    // get the movement-direction
    public virtual Vector3 GetDirection()
    {
        return movement.direction;
    }

    // how long have we been hanging in the air?
    public virtual float GetHangTime()
    {
        return movement.hangTime;
    }

    // set the controllable or non controllabel (e.g. when climbing or entering data)
    public virtual void SetControllable(bool controllable)
    {
        // With control off, input, run, jump presses and the held-jump gravity skip are all
        // ignored.
        canControl = controllable;
    }

    public virtual void Reset()
    {
        // Unity calls Reset when the component is added or reset in the editor.
        gameObject.tag = "Player";
    }
}
