// Stand-in for the Unity engine's physics and camera: no simulation. Forces change a body's velocity
// and move nothing; a ray hits only the ground plane y = 0; a 2D point cast finds the active
// Collider2D box that holds the point; the host sends the collision and trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        VelocityChange
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class CapsuleCollider : Collider
    {
        public float height { get; set; } = 2;
        public Vector3 center { get; set; }
    }

    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1;
        public bool isKinematic { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // ForceMode.Force changes the velocity at once here, whereas Unity applies it at the
            // next physics step.
            velocity += force * (mode == ForceMode.Force ? Time.fixedDeltaTime / mass : 1);
        }

        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            AddForce(new Vector3(x, y, z), mode);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / Vector3.Distance(direction, Vector3.zero));
        }
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = ray.origin.y / -ray.direction.y };
            return ray.origin.y >= 0 && ray.direction.y < 0;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (ignore)
            {
                ignored.Add((collider1, collider2));
            }
            else
            {
                ignored.Remove((collider1, collider2));
            }
        }

        public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            return ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>The box's size around the object's position.</summary>
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 centroid { get; internal set; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored and only the origin point is tested against each box,
            // whereas Unity's Physics2D.Raycast casts along the direction.
            Collider2D hit = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>())
                .FirstOrDefault(c => c.enabled && System.Math.Abs(origin.x - c.transform.position.x) <= c.size.x / 2
                    && System.Math.Abs(origin.y - c.transform.position.y) <= c.size.y / 2);
            return hit == null ? new RaycastHit2D() : new RaycastHit2D { collider = hit, centroid = origin };
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.all.FirstOrDefault(g => g.activeInHierarchy && g.CompareTag("MainCamera"))?.GetComponent<Camera>(); }
        }

        /// <summary>Screen units are world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The point is returned unchanged, whereas Unity's converts it through the camera's
            // projection and position.
            return position;
        }
    }
}
