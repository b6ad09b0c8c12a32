// Stand-in for UnityEngine's physics, plain: rigidbodies keep their state and are moved by velocity,
// gravity, forces and torques each fixed step; colliders have world bounds, and overlapping ones get
// the trigger and collision messages Unity sends. No collision response, no solver; joints only hold
// their settings. Plain own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Rigidbody and Collider components hold their state, and Physics.Step runs one fixed step.
    /// For each live, non-kinematic body it turns pending forces, gravity, drag and constraints
    /// into new velocities, then writes the new poses parent-first by transform depth. After that
    /// it tests the world bounds of the enabled colliders pairwise. Qualifying overlaps are kept in
    /// a dictionary keyed by the two collider ids, so the next step can tell Enter from Stay and
    /// send Exit for pairs that are gone. Each message goes to both sides and to the object of any
    /// rigidbody above them, and Raycast walks the same bounds.
    /// </summary>
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 centerOfMass;
        public float maxAngularVelocity = 7f;
        internal Vector3 pendingAcceleration, pendingAngular;

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: pendingAcceleration += force / mass; break;
                case ForceMode.Acceleration: pendingAcceleration += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            switch (mode)
            {
                // Torque is divided by mass alone here, where Unity uses the inertia tensor, so
                // the same torque gives a different spin rate than in Unity.
                case ForceMode.Force: pendingAngular += torque / mass; break;
                case ForceMode.Acceleration: pendingAngular += torque; break;
                case ForceMode.Impulse: angularVelocity += torque / mass; break;
                case ForceMode.VelocityChange: angularVelocity += torque; break;
            }
        }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.rotation * torque, mode);
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }
        /// <summary>A push away from the explosion, falling off linearly to nothing at its radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = worldCenterOfMass - from;
            float dist = (worldCenterOfMass - explosionPosition).magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce(d.normalized * explosionForce * falloff, mode);
        }

        internal override void OnCloned() { pendingAcceleration = pendingAngular = Vector3.zero; }

        internal static Vector3 Freeze(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints fx, RigidbodyConstraints fy, RigidbodyConstraints fz) =>
            new Vector3((c & fx) != 0 ? 0f : v.x, (c & fy) != 0 ? 0f : v.y, (c & fz) != 0 ? 0f : v.z);
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction = 0.6f;
        public float staticFriction = 0.6f;
        public float bounciness;
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        public bool Contains(Vector3 p) =>
            p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        public Vector3 ClosestPoint(Vector3 p) => new Vector3(
            Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        internal static Bounds FromPoints(IEnumerable<Vector3> points)
        {
            Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
            foreach (Vector3 p in points)
            {
                lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
    }

    public class Collider : Component
    {
        static int nextId;
        internal int id = ++nextId;
        bool enabledFlag = true;
        PhysicMaterial ownMaterial;
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        public PhysicMaterial material
        {
            get => ownMaterial ??= sharedMaterial != null ? (PhysicMaterial)Object.Instantiate(sharedMaterial) : new PhysicMaterial();
            set { ownMaterial = value; sharedMaterial = value; }
        }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
        /// <summary>World axis-aligned bounds of the shape.</summary>
        public Bounds bounds => Bounds.FromPoints(LocalCorners().Select(transform.TransformPoint));
        /// <summary>
        /// A collider without a shape of its own, such as MeshCollider, stands here as a unit cube
        /// around its transform, where Unity uses the mesh itself.
        /// </summary>
        internal virtual IEnumerable<Vector3> LocalCorners() => Box(Vector3.zero, Vector3.one);
        internal static IEnumerable<Vector3> Box(Vector3 c, Vector3 size)
        {
            Vector3 e = size * 0.5f;
            for (int i = 0; i < 8; i++)
                yield return c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
        }
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
        internal override void OnCloned() { id = ++nextId; ownMaterial = null; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override IEnumerable<Vector3> LocalCorners() => Box(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// The sphere is replaced by its enclosing box for overlaps and raycasts, unlike Unity,
        /// which tests the true sphere; capsules, character controllers and wheels are boxed the
        /// same way.
        /// </summary>
        internal override IEnumerable<Vector3> LocalCorners() => Box(center, Vector3.one * radius * 2f);
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;
        internal override IEnumerable<Vector3> LocalCorners()
        {
            Vector3 size = Vector3.one * radius * 2f;
            size[direction] = Math.Max(height, radius * 2f);
            return Box(center, size);
        }
    }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        internal override IEnumerable<Vector3> LocalCorners() => Box(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f));
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        internal override IEnumerable<Vector3> LocalCorners() => Box(center, Vector3.one * radius * 2f);
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    /// <summary>What one side of a collision is told about the other.</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        /// <summary>The older name for the impulse of the impact: the relative velocity times this side's mass.</summary>
        public Vector3 impactForceSum { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider?.transform;
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force, relativeForce, torque, relativeTorque;
    }

    public struct SoftJointLimit
    {
        public float limit;
        public float bounciness;
        public float contactDistance;
    }

    public struct JointLimits { public float min, max, bounciness; }
    public struct JointSpring { public float spring, damper, targetPosition; }
    public struct JointMotor { public float targetVelocity, force; public bool freeSpin; }
    public enum ConfigurableJointMotion { Locked, Limited, Free }

    [RequireComponent(typeof(Rigidbody))]
    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor, axis = Vector3.right, connectedAnchor;
        public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
        public bool enableCollision, autoConfigureConnectedAnchor = true;
    }

    public class FixedJoint : Joint { }

    public class HingeJoint : Joint
    {
        public bool useLimits, useSpring, useMotor;
        public JointLimits limits;
        public JointSpring spring;
        public JointMotor motor;
    }

    public class SpringJoint : Joint
    {
        public float spring = 10f, damper = 0.2f, minDistance, maxDistance;
    }

    public class CharacterJoint : Joint
    {
        public Vector3 swingAxis = Vector3.up;
        public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
    }

    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
        public SoftJointLimit linearLimit;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static readonly Dictionary<(int, int), (Collider a, Collider b, bool trigger)> contacts = new Dictionary<(int, int), (Collider, Collider, bool)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        internal static void ClearContacts() => contacts.Clear();
        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); ignoredLayers.Clear(); contacts.Clear(); }

        static IEnumerable<T> Live<T>() where T : Component =>
            Engine.objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToList()).Where(c => !c.destroyed);

        /// <summary>One fixed step: move the bodies, then send the contact messages.</summary>
        internal static void Step(float dt)
        {
            var moves = new List<(Rigidbody body, Vector3 pos, Quaternion rot, int depth)>();
            foreach (Rigidbody rb in Live<Rigidbody>())
            {
                foreach (ConstantForce cf in rb.gameObject.GetComponents<ConstantForce>())
                    if (cf.enabled)
                    {
                        rb.AddForce(cf.force); rb.AddRelativeForce(cf.relativeForce);
                        rb.AddTorque(cf.torque); rb.AddRelativeTorque(cf.relativeTorque);
                    }
                if (rb.isKinematic) { rb.pendingAcceleration = rb.pendingAngular = Vector3.zero; continue; }
                Vector3 v = rb.velocity + rb.pendingAcceleration * dt + (rb.useGravity ? gravity * dt : Vector3.zero);
                Vector3 w = rb.angularVelocity + rb.pendingAngular * dt;
                rb.pendingAcceleration = rb.pendingAngular = Vector3.zero;
                v *= 1f / (1f + rb.drag * dt);
                w *= 1f / (1f + rb.angularDrag * dt);
                if (w.magnitude > rb.maxAngularVelocity) w = w.normalized * rb.maxAngularVelocity;
                var c = rb.constraints;
                rb.velocity = Rigidbody.Freeze(v, c, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
                rb.angularVelocity = Rigidbody.Freeze(w, c, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
                Quaternion rot = rb.transform.rotation;
                float speed = rb.angularVelocity.magnitude;
                if (speed > 0f) rot = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, rb.angularVelocity) * rot;
                int depth = 0;
                for (Transform t = rb.transform.parent; t != null; t = t.parent) depth++;
                moves.Add((rb, rb.transform.position + rb.velocity * dt, rot, depth));
            }
            foreach (var m in moves.OrderBy(m => m.depth)) { m.body.transform.position = m.pos; m.body.transform.rotation = m.rot; }
            SendContacts();
        }

        static void SendContacts()
        {
            var all = Live<Collider>().Where(c => c.enabled).Select(c => (c, rb: c.attachedRigidbody, box: c.bounds)).ToList();
            var now = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    var (a, ra, ba) = all[i];
                    var (b, rb, bb) = all[j];
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !(ra != null && !ra.isKinematic) && !(rb != null && !rb.isKinematic)) continue;
                    if (!ba.Intersects(bb)) continue;
                    now[(Math.Min(a.id, b.id), Math.Max(a.id, b.id))] = a.id < b.id ? (a, b, trigger) : (b, a, trigger);
                }
            var before = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)>(contacts);
            contacts.Clear();
            foreach (var kv in now) contacts[kv.Key] = kv.Value;
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key) && Alive(kv.Value.a) && Alive(kv.Value.b)) Notify(kv.Value, "Exit");
            foreach (var kv in now) Notify(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
        }

        static bool Alive(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        static void Notify((Collider a, Collider b, bool trigger) p, string phase)
        {
            if (!Alive(p.a) || !Alive(p.b)) return;
            Deliver(p.a, p.b, p.trigger, phase);
            if (Alive(p.a) && Alive(p.b)) Deliver(p.b, p.a, p.trigger, phase);
        }

        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            object arg = other;
            if (!trigger)
            {
                Rigidbody mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
                Vector3 rel = (mine != null ? mine.velocity : Vector3.zero) - (theirs != null ? theirs.velocity : Vector3.zero);
                Vector3 point = other.ClosestPointOnBounds(self.bounds.center);
                // This stub reports one contact, the point on the other collider's bounds nearest
                // this collider's bounds centre, where Unity reports the actual contact points of
                // the shapes.
                arg = new Collision
                {
                    collider = other, rigidbody = theirs, relativeVelocity = rel,
                    impactForceSum = rel * (mine != null ? mine.mass : 1f),
                    contacts = new[] { new ContactPoint { point = point, normal = (self.bounds.center - point).normalized, thisCollider = self, otherCollider = other } }
                };
            }
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Engine.SendToObject(self.gameObject, message, arg);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Engine.SendToObject(body.gameObject, message, arg);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(origin, direction, out _, maxDistance, layerMask);

        /// <summary>The nearest collider bounds the ray enters within the distance; one it starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f) return false;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // Rays hit the world box around each collider rather than its shape as in Unity,
                // so a sphere can be hit at the corners of its box.
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float tmin = 0f, tmax = float.MaxValue;
                int axis = -1;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    if (Math.Abs(dir[k]) < 1e-8f) { if (origin[k] < b.min[k] || origin[k] > b.max[k]) miss = true; continue; }
                    float t1 = (b.min[k] - origin[k]) / dir[k], t2 = (b.max[k] - origin[k]) / dir[k];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > tmin) { tmin = t1; axis = k; }
                    tmax = Math.Min(tmax, t2);
                    if (tmin > tmax) miss = true;
                }
                if (miss || axis < 0 || tmin > best) continue;
                best = tmin; found = true;
                Vector3 n = Vector3.zero; n[axis] = dir[axis] > 0 ? -1f : 1f;
                hitInfo = new RaycastHit { point = origin + dir * tmin, normal = n, distance = tmin, collider = c };
            }
            return found;
        }
    }
}
