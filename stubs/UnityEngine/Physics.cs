// Stand-in for the Unity engine: plain rigid-body physics. Boxes are aligned to the world axes;
// bodies move by their forces, gravity and drag, rest on what is under them, and send
// OnTriggerEnter and OnCollisionEnter when they start to touch something.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public sealed class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Nothing in this stub reads angularVelocity or the rotation freeze flags, so bodies never
        /// turn by physics, unlike Unity, which turns bodies by their angular velocity each step.
        /// </summary>
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;
        internal Vector3 force;

        /// <summary>
        /// A force in the body's own axes, applied at the next physics step.
        /// </summary>
        public void AddRelativeForce(Vector3 relativeForce)
        {
            force = force + transform.rotation * relativeForce;
        }
    }

    /// <summary>
    /// The body on this object moves with connectedBody and hands it the forces that it gets.
    /// </summary>
    public sealed class FixedJoint : Component
    {
        public Rigidbody connectedBody;
        internal Vector3? offset;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Only the center is turned by the rotation; the size is neither turned nor scaled by the
        /// object's scale, unlike Unity's BoxCollider, whose box turns and scales with its
        /// transform.
        /// </summary>
        internal Vector3 min { get { return transform.position + transform.rotation * center - size / 2; } }
        internal Vector3 max { get { return transform.position + transform.rotation * center + size / 2; } }
    }

    public sealed class Collision
    {
        public Vector3 relativeVelocity;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        private const float Gravity = 9.81f;
        private const float Touch = 0.01f;
        private static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        internal static void Clear()
        {
            _touching.Clear();
        }

        /// <summary>
        /// True when a non-trigger collider on one of the mask's layers lies along the ray within
        /// maxDistance; hitInfo has the nearest.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Active<BoxCollider>())
            {
                // Triggers are always skipped here, unlike Unity, where a raycast hits triggers by
                // default unless Physics.queriesHitTriggers is false.
                if (box.isTrigger || (layerMask & (1 << box.gameObject.layer)) == 0)
                {
                    continue;
                }
                float near = 0, far = maxDistance;
                Vector3 min = box.min, max = box.max;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = Get(origin, axis), dir = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
                    if (Math.Abs(dir) < 1e-6f)
                    {
                        if (o < lo || o > hi)
                        {
                            far = -1;
                        }
                        continue;
                    }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // An origin inside a box leaves near at 0, so the ray counts as a hit at distance
                // 0, unlike Unity, whose raycast does not detect a collider that it starts inside.
                if (near <= far && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { distance = near, collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        private static float Get(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }

        private static Vector3 With(Vector3 v, int axis, float value)
        {
            if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
            return v;
        }

        /// <summary>
        /// The component of that type on each active scene object that has one.
        /// </summary>
        private static List<T> Active<T>() where T : Component
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.Objects)
            {
                // Only the first BoxCollider or Rigidbody on each object counts here, whereas
                // Unity uses every collider on an object.
                T component = go.GetComponent<T>();
                if (component != null && go.activeInHierarchy)
                {
                    list.Add(component);
                }
            }
            return list;
        }

        private static Rigidbody Joined(Rigidbody body)
        {
            FixedJoint joint = body.GetComponent<FixedJoint>();
            // A joint whose connectedBody is null leaves the body free here, unlike Unity, where
            // such a joint fixes the body to the world.
            return joint == null ? null : joint.connectedBody;
        }

        /// <summary>
        /// One step: forces, gravity and drag move the free bodies; joined bodies follow the body
        /// that they are joined to; then overlaps are pushed apart and the touch messages sent.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = Active<Rigidbody>();
            foreach (Rigidbody body in bodies)
            {
                Rigidbody to = Joined(body);
                if (to != null)
                {
                    to.force = to.force + body.force;
                    body.force = Vector3.zero;
                }
            }
            foreach (Rigidbody body in bodies)
            {
                if (Joined(body) != null || body.isKinematic)
                {
                    body.force = Vector3.zero;
                    if (body.isKinematic)
                    {
                        body.velocity = Vector3.zero;
                    }
                    continue;
                }
                Vector3 v = body.velocity + body.force * (dt / body.mass);
                body.force = Vector3.zero;
                if (body.useGravity)
                {
                    v.y -= Gravity * dt;
                }
                v = v * Math.Max(0, 1 - body.drag * dt);
                for (int axis = 0; axis < 3; axis++)
                {
                    if (((int)body.constraints & (2 << axis)) != 0)
                    {
                        v = With(v, axis, 0);
                    }
                }
                body.velocity = v;
                body.transform.position = body.transform.position + v * dt;
            }
            foreach (Rigidbody body in bodies)
            {
                FixedJoint joint = body.GetComponent<FixedJoint>();
                if (joint != null && joint.connectedBody != null)
                {
                    Follow(body.transform, joint);
                    body.velocity = joint.connectedBody.velocity;
                }
            }
            Contacts();
        }

        /// <summary>
        /// A joined body that isn't under the body it is joined to keeps its first offset from it.
        /// </summary>
        private static void Follow(Transform joined, FixedJoint joint)
        {
            Transform to = joint.connectedBody.transform;
            for (Transform t = joined.parent; t != null; t = t.parent)
            {
                if (t == to)
                {
                    return;
                }
            }
            if (joint.offset == null)
            {
                joint.offset = joined.position - to.position;
            }
            joined.position = to.position + joint.offset.Value;
        }

        private static bool Free(Rigidbody body)
        {
            return body != null && !body.isKinematic && Joined(body) == null;
        }

        /// <summary>
        /// A collider's place in this step: its world box and the body that carries it.
        /// </summary>
        private sealed class Box
        {
            public BoxCollider collider;
            public Rigidbody body;
            public Transform root;
            public Vector3 min, max;

            public bool Free { get { return Physics.Free(body); } }
        }

        private static void Contacts()
        {
            List<Box> boxes = Active<BoxCollider>().ConvertAll(c => new Box { collider = c, body = c.attachedRigidbody, root = c.transform.root, min = c.min, max = c.max });
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Box a = boxes[i], b = boxes[j];
                    Rigidbody ra = a.body, rb = b.body;
                    bool trigger = a.collider.isTrigger || b.collider.isTrigger;
                    // Pairs under the same root are skipped even when each has its own Rigidbody,
                    // and layers are not checked, unlike Unity, which lets separate bodies in one
                    // hierarchy collide and filters pairs by the layer collision matrix.
                    if (ra == null && rb == null || a.root == b.root)
                    {
                        continue;
                    }
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic))
                    {
                        continue;
                    }
                    Vector3 relative = (ra == null ? Vector3.zero : ra.velocity) - (rb == null ? Vector3.zero : rb.velocity);
                    if (!trigger && (a.Free || b.Free))
                    {
                        Separate(a, b);
                    }
                    if (!Overlap(a, b, trigger ? 0 : Touch))
                    {
                        continue;
                    }
                    now.Add((a.collider, b.collider));
                    if (_touching.Contains((a.collider, b.collider)))
                    {
                        continue;
                    }
                    // Only the Enter messages are sent; this stub has no Stay or Exit messages,
                    // which Unity sends as well.
                    if (trigger)
                    {
                        a.collider.gameObject.SendMessage("OnTriggerEnter", b.collider);
                        b.collider.gameObject.SendMessage("OnTriggerEnter", a.collider);
                    }
                    else
                    {
                        a.collider.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = relative, collider = b.collider });
                        b.collider.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = -relative, collider = a.collider });
                    }
                }
            }
            _touching.Clear();
            _touching.UnionWith(now);
        }

        private static bool Overlap(Box a, Box b, float margin)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (Get(a.max, axis) + margin <= Get(b.min, axis) || Get(b.max, axis) + margin <= Get(a.min, axis))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Pushes two overlapping solid boxes apart along the axis of least overlap, and takes
        /// away their speed toward each other along it. Only a free body moves.
        /// </summary>
        private static void Separate(Box a, Box b)
        {
            if (!Overlap(a, b, 0))
            {
                return;
            }
            int axis = 0;
            float depth = float.MaxValue, sign = 1;
            for (int k = 0; k < 3; k++)
            {
                float up = Get(b.max, k) - Get(a.min, k), down = Get(a.max, k) - Get(b.min, k);
                if (Math.Min(up, down) < depth)
                {
                    axis = k;
                    depth = Math.Min(up, down);
                    sign = up < down ? 1 : -1;
                }
            }
            Rigidbody ra = a.Free ? a.body : null, rb = b.Free ? b.body : null;
            float ia = ra == null ? 0 : 1 / ra.mass, ib = rb == null ? 0 : 1 / rb.mass;
            Vector3 n = With(Vector3.zero, axis, sign);
            Move(a, n * (depth * ia / (ia + ib)));
            Move(b, n * (-depth * ib / (ia + ib)));
            float closing = Vector3.Dot((ra == null ? Vector3.zero : ra.velocity) - (rb == null ? Vector3.zero : rb.velocity), n);
            if (closing < 0)
            {
                float impulse = -closing / (ia + ib);
                if (ra != null) ra.velocity = ra.velocity + n * (impulse * ia);
                if (rb != null) rb.velocity = rb.velocity - n * (impulse * ib);
            }
        }

        private static void Move(Box box, Vector3 by)
        {
            if (box.Free)
            {
                box.body.transform.position = box.body.transform.position + by;
                box.min = box.min + by;
                box.max = box.max + by;
            }
        }
    }
}
