// Stand-in for the Unity engine's physics, kept plain: colliders are axis-aligned boxes from the
// object's position and world scale, triggers are overlaps checked each fixed step, rays meet those
// boxes, and a CharacterController stops only on the top or bottom of solid colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Bounds bounds
        {
            // Unlike Unity, rotation is ignored and the box is always centred on the object's
            // position.
            get { return new Bounds(transform.position, WorldSize()); }
        }

        internal virtual Vector3 WorldSize()
        {
            return Physics.Abs(transform.lossyScale);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 WorldSize()
        {
            return Vector3.Scale(Physics.Abs(transform.lossyScale), size);
        }
    }

    /// <summary>Its box holds the sphere: radius times the largest world scale, each way.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 WorldSize()
        {
            Vector3 scale = Physics.Abs(transform.lossyScale);
            float side = 2f * radius * Math.Max(scale.x, Math.Max(scale.y, scale.z));
            return new Vector3(side, side, side);
        }
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity;
        public CollisionFlags collisionFlags;

        /// <summary>
        /// Moves by motion; a solid collider met on the way down stops the bottom on its top
        /// (isGrounded, Below), one met on the way up stops the top under it (Above).
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 target = start + motion;
            // The controller's box comes from world scale, while Unity's controller is a capsule
            // set by its own height, radius and centre.
            Vector3 half = Physics.Abs(transform.lossyScale) * 0.5f;
            CollisionFlags flags = CollisionFlags.None;
            foreach (Collider other in Physics.Colliders())
            {
                if (other.isTrigger || Host.Root(other.gameObject) == Host.Root(gameObject))
                {
                    continue;
                }
                Bounds solid = other.bounds;
                // The side overlap only decides whether a vertical stop applies. Unity's
                // controller slides along walls and reports Sides (1), but here sideways motion is
                // never blocked or flagged.
                bool across = Math.Abs(target.x - solid.center.x) < half.x + solid.extents.x
                    && Math.Abs(target.z - solid.center.z) < half.z + solid.extents.z;
                if (!across)
                {
                    continue;
                }
                if (motion.y < 0 && start.y - half.y >= solid.max.y - Physics.Skin && target.y - half.y < solid.max.y)
                {
                    target.y = solid.max.y + half.y;
                    flags |= CollisionFlags.Below;
                }
                else if (motion.y > 0 && start.y + half.y <= solid.min.y + Physics.Skin && target.y + half.y > solid.min.y)
                {
                    target.y = solid.min.y - half.y;
                    flags |= CollisionFlags.Above;
                }
            }
            transform.position = target;
            velocity = Time.deltaTime > 0 ? (target - start) / Time.deltaTime : Vector3.zero;
            isGrounded = (flags & CollisionFlags.Below) != 0;
            collisionFlags = flags;
            return flags;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>How far a body may sink into what it stands on and still land on it.</summary>
        internal const float Skin = 0.05f;
        private const int IgnoreRaycastLayer = 2;

        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            return Raycast(origin, direction, out hitInfo, distance, ~(1 << IgnoreRaycastLayer));
        }

        /// <summary>The nearest collider on a layer of layerMask that the ray enters within distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            Vector3 unit = direction / direction.magnitude;
            foreach (Collider candidate in Colliders())
            {
                Bounds box = candidate.bounds;
                if ((layerMask & (1 << candidate.gameObject.layer)) == 0 || box.Contains(origin))
                {
                    continue;
                }
                float enter;
                if (Enters(origin, unit, box, out enter) && enter <= distance && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = candidate;
                    hitInfo.distance = enter;
                    hitInfo.point = origin + unit * enter;
                }
            }
            return hitInfo.collider != null;
        }

        internal static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
        }

        /// <summary>The enabled colliders of the scene's active objects, in creation order.</summary>
        internal static List<Collider> Colliders()
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject candidate in Host.SceneObjects())
            {
                if (!candidate.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in candidate.components)
                {
                    Collider collider = component as Collider;
                    if (collider != null && collider.enabled && !collider.destroyed)
                    {
                        found.Add(collider);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// One fixed step of triggers: two colliders under different root objects whose boxes overlap,
        /// one at least a trigger, get OnTriggerEnter, then OnTriggerStay each later step, then
        /// OnTriggerExit when they part.
        /// </summary>
        internal static void Step()
        {
            // Unity sends trigger messages only when one of the pair has a Rigidbody or
            // CharacterController, but here no such body is needed.
            List<Collider> colliders = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Host.Root(a.gameObject) != Host.Root(b.gameObject)
                        && a.bounds.Intersects(b.bounds))
                    {
                        now.Add((a, b));
                    }
                }
            }
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach ((Collider a, Collider b) in now)
            {
                if (Live(a) && Live(b))
                {
                    Tell(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            }
            foreach ((Collider a, Collider b) in before)
            {
                if (!now.Contains((a, b)) && Live(a) && Live(b))
                {
                    Tell(a, b, "OnTriggerExit");
                }
            }
        }

        internal static void Clear()
        {
            touching = new HashSet<(Collider, Collider)>();
        }

        private static bool Live(Collider collider)
        {
            return collider.enabled && !collider.destroyed && collider.gameObject.activeInHierarchy;
        }

        private static void Tell(Collider a, Collider b, string message)
        {
            Host.Send(a.gameObject, message, b, true, false);
            Host.Send(b.gameObject, message, a, true, false);
        }

        private static bool Enters(Vector3 origin, Vector3 direction, Bounds box, out float enter)
        {
            float near = 0f;
            float far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            float[] min = { box.min.x, box.min.y, box.min.z };
            float[] max = { box.max.x, box.max.y, box.max.z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-9f)
                {
                    if (o[axis] < min[axis] || o[axis] > max[axis])
                    {
                        enter = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (min[axis] - o[axis]) / d[axis];
                float t2 = (max[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            enter = near;
            return near <= far;
        }
    }
}
