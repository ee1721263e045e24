// Stand-in for the Unity engine, written from what the scripts call: box physics with no rotation,
// one step a frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public abstract class Collider : Component
{
    public bool isTrigger;
    public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    internal abstract Vector3 half { get; }
    internal virtual Vector3 middle => transform.position;
    internal Vector3 min => middle - half;
    internal Vector3 max => middle + half;
}

public class BoxCollider : Collider
{
    public Vector3 center;
    public Vector3 size = new Vector3(1, 1, 1);
    internal override Vector3 half => size / 2;
    internal override Vector3 middle => transform.position + center;
}

public class CharacterController : Collider
{
    public float radius = 0.5f;
    public float height = 2;
    public CollisionFlags collisionFlags;
    /// <summary>
    /// The controller is a box of radius and height, where Unity's is a capsule that also climbs
    /// steps and slopes.
    /// </summary>
    internal override Vector3 half => new Vector3(radius, height / 2, radius);
    public bool isGrounded => (collisionFlags & CollisionFlags.Below) != 0;

    public CollisionFlags Move(Vector3 motion)
    {
        collisionFlags = CollisionFlags.None;
        var hits = new List<ControllerColliderHit>();
        for (int axis = 0; axis < 3; axis++)
        {
            if (motion[axis] == 0) continue;
            var hit = Physics.MoveAxis(this, axis, motion[axis]);
            if (hit == null) continue;
            collisionFlags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
            var normal = Vector3.zero;
            normal[axis] = motion[axis] < 0 ? 1 : -1;
            hits.Add(new ControllerColliderHit { collider = hit, normal = normal, moveDirection = motion.normalized });
        }
        foreach (var h in hits) gameObject.SendMessage("OnControllerColliderHit", h, SendMessageOptions.DontRequireReceiver);
        return collisionFlags;
    }
}

public class ControllerColliderHit
{
    public Collider collider;
    public Vector3 normal;
    public Vector3 moveDirection;
}

public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 velocity;
    public bool isKinematic;
    public bool useGravity = true;
    internal Vector3 force;
    public void AddForce(Vector3 force) => this.force += force;
}

public class ConstantForce : Behaviour
{
    public Vector3 relativeForce;
}

public struct RaycastHit
{
    public float distance;
    public Vector3 point;
    public Collider collider;
    public Transform transform => collider.transform;
}

public class Collision
{
    public GameObject gameObject;
    public Collider collider;
    public Rigidbody rigidbody;
    public Transform transform;
}

public static class Physics
{
    const float skin = 1e-4f, touch = 0.01f;
    static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
    internal static readonly HashSet<(Collider, Collider)> contacts = new();

    static Collider[] Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed).ToArray();

    /// <summary>Moves a body's box along one axis, stopping flush at the first solid box of another object.</summary>
    internal static Collider MoveAxis(Collider body, int axis, float delta)
    {
        Collider hit = null;
        Vector3 a0 = body.min, a1 = body.max;
        foreach (var other in Colliders())
        {
            if (other.isTrigger || other.gameObject == body.gameObject) continue;
            Vector3 b0 = other.min, b1 = other.max;
            bool across = true;
            for (int k = 0; k < 3; k++)
                if (k != axis && !(a0[k] < b1[k] - skin && b0[k] < a1[k] - skin)) across = false;
            if (!across) continue;
            if (delta > 0 && b0[axis] >= a1[axis] - skin && b0[axis] - a1[axis] < delta)
            {
                delta = Mathf.Max(0, b0[axis] - a1[axis]);
                hit = other;
            }
            if (delta < 0 && b1[axis] <= a0[axis] + skin && b1[axis] - a0[axis] > delta)
            {
                delta = Mathf.Min(0, b1[axis] - a0[axis]);
                hit = other;
            }
        }
        var p = body.transform.position;
        p[axis] += delta;
        body.transform.position = p;
        return hit;
    }

    internal static void Step(float dt)
    {
        foreach (var rb in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => !r.destroyed).ToArray())
        {
            var force = rb.force;
            rb.force = Vector3.zero;
            if (rb.isKinematic) continue;
            var cf = rb.GetComponent<ConstantForce>();
            if (cf != null) force += rb.transform.rotation * cf.relativeForce;
            rb.velocity += (force / rb.mass + (rb.useGravity ? gravity : Vector3.zero)) * dt;
            var box = rb.gameObject.components.OfType<Collider>().FirstOrDefault(c => !c.destroyed && !c.isTrigger);
            for (int axis = 0; axis < 3; axis++)
            {
                float delta = rb.velocity[axis] * dt;
                if (box == null)
                {
                    var p = rb.transform.position;
                    p[axis] += delta;
                    rb.transform.position = p;
                }
                else if (delta != 0 && MoveAxis(box, axis, delta) != null)
                {
                    var v = rb.velocity;
                    v[axis] = 0;
                    rb.velocity = v;
                }
            }
        }
        Contacts();
    }

    static void Contacts()
    {
        var all = Colliders();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < all.Length; i++)
            for (int j = i + 1; j < all.Length; j++)
            {
                Collider a = all[i], b = all[j];
                if (a.gameObject == b.gameObject) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                bool moving = a.attachedRigidbody != null || b.attachedRigidbody != null
                    || (trigger && (a is CharacterController || b is CharacterController));
                if (!moving || !Touching(a, b)) continue;
                var key = a.id < b.id ? (a, b) : (b, a);
                now.Add(key);
                bool began = !contacts.Contains(key);
                if (trigger)
                {
                    // Only the first overlapping step sends OnTriggerEnter; unlike Unity, no
                    // OnTriggerStay is ever sent.
                    if (!began) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    continue;
                }
                foreach (var (self, other) in new[] { (a, b), (b, a) })
                {
                    var collision = new Collision { gameObject = other.gameObject, collider = other, rigidbody = other.attachedRigidbody, transform = other.transform };
                    if (began) self.gameObject.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
                    self.gameObject.SendMessage("OnCollisionStay", collision, SendMessageOptions.DontRequireReceiver);
                }
            }
        // Pairs that part send only OnTriggerExit; Unity would also send OnCollisionExit when
        // solid contacts part.
        foreach (var (a, b) in contacts)
            if (!now.Contains((a, b)) && Object.Alive(a) && Object.Alive(b) && (a.isTrigger || b.isTrigger))
            {
                a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
            }
        contacts.Clear();
        contacts.UnionWith(now);
    }

    static bool Touching(Collider a, Collider b)
    {
        Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
        for (int k = 0; k < 3; k++)
            if (a0[k] > b1[k] + touch || b0[k] > a1[k] + touch) return false;
        return true;
    }

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
    {
        hitInfo = default;
        var d = direction.normalized;
        bool found = false;
        foreach (var c in Colliders())
        {
            // Triggers are skipped here, while Unity's raycasts hit them by default.
            if (c.isTrigger) continue;
            Vector3 b0 = c.min, b1 = c.max;
            float near = 0, far = maxDistance;
            bool inside = true, miss = false;
            for (int k = 0; k < 3 && !miss; k++)
            {
                if (origin[k] < b0[k] || origin[k] > b1[k]) inside = false;
                if (Mathf.Abs(d[k]) < 1e-7f)
                {
                    if (origin[k] < b0[k] || origin[k] > b1[k]) miss = true;
                    continue;
                }
                float t0 = (b0[k] - origin[k]) / d[k], t1 = (b1[k] - origin[k]) / d[k];
                if (t0 > t1) (t0, t1) = (t1, t0);
                near = Mathf.Max(near, t0);
                far = Mathf.Min(far, t1);
                if (near > far) miss = true;
            }
            // A box that holds the origin is skipped, so a body's own rays pass out of it.
            if (miss || inside || (found && near >= hitInfo.distance)) continue;
            found = true;
            hitInfo = new RaycastHit { distance = near, point = origin + d * near, collider = c };
        }
        return found;
    }
}
