// Stands in for Unity's physics, as plainly as the game's calls need: a ray hits the nearest enabled collider (a box, a sphere,
// or an upright capsule for capsules and character controllers; the "Ignore Raycast" layer is skipped); each frame a rigidbody
// moves its object by its velocity (falling to the ground plane y = 0), and two colliders whose boxes come to overlap, one of
// them a trigger and one of them moved by a rigidbody or character controller, send OnTriggerEnter / OnTriggerExit to both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal RaycastHit(Vector3 point, float distance, Collider collider)
        {
            this.point = point;
            this.distance = distance;
            this.collider = collider;
        }

        public Vector3 point { get; }
        public float distance { get; }
        public Collider collider { get; }
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics
    {
        const int IGNORE_RAYCAST = 2;
        static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

        /// <summary>
        /// A ray that starts inside a box or capsule hits it at distance 0 here, whereas Unity's
        /// Raycast does not report a collider that contains the ray's origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                if (c.gameObject.layer == IGNORE_RAYCAST)
                    continue;
                float t = Distance(c, ray);
                if (t >= 0 && t <= best)
                {
                    best = t;
                    hit = new RaycastHit(ray.origin + ray.direction * t, t, c);
                }
            }
            return hit.collider != null;
        }

        // run by the frame loop before Update
        internal static void Step()
        {
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.activeInHierarchy && g.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic)
                    body.Move();
            List<Collider> all = Colliders();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Overlap is judged by the world-aligned boxes around the two colliders rather
                    // than their real shapes as in Unity, so colliders whose corner regions alone
                    // meet still trigger; OnTriggerStay is never sent, unlike Unity.
                    if ((a.isTrigger || b.isTrigger) && (Moved(a) || Moved(b)) && !Related(a.transform, b.transform) && Overlap(Box(a), Box(b)))
                        now.Add(Tuple.Create(a, b));
                }
            foreach (Tuple<Collider, Collider> pair in now)
                if (touching.Add(pair))
                    Send(pair, "OnTriggerEnter");
            touching.RemoveWhere(pair => pair.Item1.destroyed || pair.Item2.destroyed);
            // A pair that ends because a collider was disabled or its object deactivated gets
            // OnTriggerExit here, while Unity sends no exit event for a collider deactivated
            // inside a trigger.
            foreach (Tuple<Collider, Collider> pair in new List<Tuple<Collider, Collider>>(touching))
                if (!now.Contains(pair))
                {
                    touching.Remove(pair);
                    Send(pair, "OnTriggerExit");
                }
        }

        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Collider c in g.GetComponents<Collider>())
                        if (c.enabled)
                            list.Add(c);
            return list;
        }

        static bool Moved(Collider c)
        {
            return c.GetComponentInParent<Rigidbody>() != null || c is CharacterController;
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parent)
                if (t == b)
                    return true;
            for (Transform t = b; t != null; t = t.parent)
                if (t == a)
                    return true;
            return false;
        }

        static void Send(Tuple<Collider, Collider> pair, string message)
        {
            foreach (MonoBehaviour mb in pair.Item1.gameObject.GetComponents<MonoBehaviour>())
                Message(mb, message, pair.Item2);
            foreach (MonoBehaviour mb in pair.Item2.gameObject.GetComponents<MonoBehaviour>())
                Message(mb, message, pair.Item1);
        }

        static void Message(MonoBehaviour mb, string name, Collider other)
        {
            System.Reflection.MethodInfo m = Engine.Method(mb.GetType(), name, 1);
            if (m == null || mb.destroyed)
                return;
            try
            {
                m.Invoke(mb, new object[] { other });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // the collider's shape in its own space: a box (center, size), or an upright capsule (center, radius, height)
        static void Shape(Collider c, out Vector3 center, out Vector3 size, out float radius, out float height)
        {
            radius = -1;
            height = 0;
            center = Vector3.zero;
            size = Vector3.one;
            switch (c)
            {
                case BoxCollider b:
                    center = b.center;
                    size = b.size;
                    break;
                // The sphere's center is not read, so every sphere sits at its object's origin,
                // unlike Unity's SphereCollider with a nonzero center.
                case SphereCollider s:
                    radius = s.radius;
                    height = 2 * s.radius;
                    break;
                // The capsule's direction is not read: it always stands along the local y axis,
                // while Unity's CapsuleCollider can also lie along x or z.
                case CapsuleCollider k:
                    center = k.center;
                    radius = k.radius;
                    height = Mathf.Max(k.height, 2 * k.radius);
                    break;
                case CharacterController k:
                    center = k.center;
                    radius = k.radius;
                    height = Mathf.Max(k.height, 2 * k.radius);
                    break;
            }
            if (radius >= 0)
                size = new Vector3(2 * radius, height, 2 * radius);
        }

        // the world box around the collider: its least and greatest x, y, z
        static float[] Box(Collider c)
        {
            Shape(c, out Vector3 center, out Vector3 size, out _, out _);
            float[] box = { float.MaxValue, float.MaxValue, float.MaxValue, float.MinValue, float.MinValue, float.MinValue };
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = c.transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                for (int k = 0; k < 3; k++)
                {
                    box[k] = Mathf.Min(box[k], At(corner, k));
                    box[k + 3] = Mathf.Max(box[k + 3], At(corner, k));
                }
            }
            return box;
        }

        static bool Overlap(float[] a, float[] b)
        {
            for (int k = 0; k < 3; k++)
                if (!(a[k] <= b[k + 3] && b[k] <= a[k + 3]))
                    return false;
            return true;
        }

        static float At(Vector3 v, int i)
        {
            return i == 0 ? v.x : i == 1 ? v.y : v.z;
        }

        // how far along the ray it meets the collider, or -1
        static float Distance(Collider c, Ray ray)
        {
            Shape(c, out Vector3 center, out Vector3 size, out float radius, out float height);
            // in the collider's own space a point of the ray keeps its distance parameter
            Vector3 o = c.transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = c.transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            if (radius < 0)
            {
                float near = float.MinValue, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float half = At(size, i) * 0.5f, oi = At(o, i), di = At(d, i);
                    if (Mathf.Abs(di) < 1e-6f)
                    {
                        if (oi < -half || oi > half)
                            return -1;
                        continue;
                    }
                    float t1 = (-half - oi) / di, t2 = (half - oi) / di;
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                if (near > far || far < 0)
                    return -1;
                return Mathf.Max(near, 0);
            }
            float segment = Mathf.Max(0, height * 0.5f - radius), best = -1;
            // the side of the capsule
            float a = d.x * d.x + d.z * d.z, b = 2 * (o.x * d.x + o.z * d.z), k = o.x * o.x + o.z * o.z - radius * radius;
            if (a > 1e-9f && b * b - 4 * a * k >= 0)
            {
                float t = (-b - Mathf.Sqrt(b * b - 4 * a * k)) / (2 * a);
                if (t >= 0 && Mathf.Abs(o.y + d.y * t) <= segment)
                    best = t;
            }
            // its two ends
            foreach (float end in new[] { -segment, segment })
            {
                Vector3 p = o - new Vector3(0, end, 0);
                float bb = Vector3.Dot(p, d), kk = Vector3.Dot(p, p) - radius * radius, disc = bb * bb - Vector3.Dot(d, d) * kk;
                if (disc < 0)
                    continue;
                float t = (-bb - Mathf.Sqrt(disc)) / Vector3.Dot(d, d);
                if (kk <= 0)
                    t = 0;
                if (t >= 0 && (best < 0 || t < best))
                    best = t;
            }
            return best;
        }
    }
}
