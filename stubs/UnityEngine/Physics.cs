// A stand-in for the Unity engine: rigidbodies, box colliders as axis-aligned triggers, raycasts and
// the camera's view of an 800 x 600 screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        internal Vector3 force;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        // Mass 1: the force acts over the next physics step.
        public void AddForce(Vector3 force) => this.force += force;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // A box of size times the object's localScale, centred on the object, axis aligned.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 Corner(float side)
        {
            Vector3 scale = transform.localScale;
            return transform.position + new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * (side / 2f);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        internal static readonly HashSet<(BoxCollider, BoxCollider)> overlaps = new HashSet<(BoxCollider, BoxCollider)>();

        static IEnumerable<T> Active<T>() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();

        static BoxCollider[] Colliders() => Active<BoxCollider>().Where(c => c.enabled).ToArray();

        /// <summary>
        /// Any newly overlapping pair with a rigidbody on either side gets OnTriggerEnter, since
        /// this stub has no trigger flag, and bodies pass through each other. Unity sends
        /// OnTriggerEnter only when one collider is a trigger; otherwise it resolves the contact
        /// and sends collision messages.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                body.velocity += (body.force + (body.useGravity ? gravity : Vector3.zero)) * Engine.frameTime;
                body.force = Vector3.zero;
                body.position += body.velocity * Engine.frameTime;
            }
            BoxCollider[] boxes = Colliders();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    Vector3 minA = a.Corner(-1f), maxA = a.Corner(1f), minB = b.Corner(-1f), maxB = b.Corner(1f);
                    if (Enumerable.Range(0, 3).Any(k => maxA[k] < minB[k] || maxB[k] < minA[k])) continue;
                    now.Add((a, b));
                    if (overlaps.Contains((a, b))) continue;
                    Trigger(a, b);
                    Trigger(b, a);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        static void Trigger(Collider target, Collider other)
        {
            foreach (MonoBehaviour script in target.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToArray())
                Engine.Send(script, "OnTriggerEnter", other);
        }

        // The nearest box on a layer other than 2 (Ignore Raycast); a box that holds the ray's start
        // is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            bool found = false;
            foreach (BoxCollider box in Colliders().Where(c => c.gameObject.layer != 2))
            {
                Vector3 min = box.Corner(-1f), max = box.Corner(1f);
                float enter = 0f, leave = float.MaxValue;
                for (int k = 0; k < 3; k++)
                {
                    float t1 = (min[k] - ray.origin[k]) / ray.direction[k], t2 = (max[k] - ray.origin[k]) / ray.direction[k];
                    if (float.IsNaN(t1) || float.IsNaN(t2)) continue;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= 0f || enter > leave || enter > nearest) continue;
                nearest = enter;
                found = true;
                hitInfo.point = ray.origin + ray.direction * enter;
            }
            return found;
        }
    }

    // Looks along its rotation's forward, with a vertical field of view of 60 degrees.
    public class Camera : Behaviour
    {
        static readonly float tan = MathF.Tan(MathF.PI / 6f), aspect = 800f / 600f;

        /// <summary>
        /// Takes the first object tagged MainCamera that carries a Camera, whether or not that
        /// camera is enabled. Unity's Camera.main gives only an enabled one.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.rotation * new Vector3((pos.x / 400f - 1f) * tan * aspect, (pos.y / 300f - 1f) * tan, 1f));

        // The way back, for the host: z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((p.x / p.z / (tan * aspect) + 1f) * 400f, (p.y / p.z / tan + 1f) * 300f, p.z);
        }
    }
}
