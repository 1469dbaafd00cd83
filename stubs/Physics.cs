// Stand-in for the Unity engine's physics (UnityEngine): not a physics engine. Colliders are boxes along the
// world axes (position + center, of size; rotation and scale are not applied). Raycast meets the boxes of active
// colliders; a Rigidbody with gravity that is not kinematic falls and lands on the top of a box below it; a
// Rigidbody whose box starts to overlap another active box gets OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        internal float fall;
        internal List<Collider> touching = new List<Collider>();
    }

    public static class Physics
    {
        const float Skin = 1e-3f;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            foreach (Collider c in Engine.Live<Collider>())
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                bool Slab(float o, float d, float lo, float hi)
                {
                    if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                    return true;
                }
                Vector3 lo = c.min, hi = c.max;
                // A box that holds the origin is not met, as in Unity.
                if (Slab(origin.x, direction.x, lo.x, hi.x) && Slab(origin.y, direction.y, lo.y, hi.y) && Slab(origin.z, direction.z, lo.z, hi.z)
                    && enter >= 0 && enter <= exit && enter <= maxDistance) return true;
            }
            return false;
        }

        static bool Overlap(Collider a, Collider b, bool vertical = true)
        {
            Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
            return a0.x < b1.x - Skin && a1.x > b0.x + Skin && a0.z < b1.z - Skin && a1.z > b0.z + Skin
                && (!vertical || (a0.y < b1.y - Skin && a1.y > b0.y + Skin));
        }

        internal static void Step()
        {
            List<Collider> colliders = Engine.Live<Collider>().ToList();
            foreach (Rigidbody rb in Engine.Live<Rigidbody>())
            {
                Collider box = rb.GetComponent<Collider>();
                if (!rb.useGravity || rb.isKinematic || box == null)
                {
                    rb.fall = 0;
                }
                else
                {
                    float bottom = box.min.y;
                    rb.fall += gravity.y * Time.deltaTime;
                    Vector3 p = rb.transform.position;
                    p.y += rb.fall * Time.deltaTime;
                    rb.transform.position = p;
                    foreach (Collider c in colliders)
                    {
                        if (c == box || c.max.y > bottom + Skin || box.min.y >= c.max.y || !Overlap(box, c, false)) continue;
                        p.y += c.max.y - box.min.y;
                        rb.transform.position = p;
                        rb.fall = 0;
                    }
                }
                if (box == null) continue;
                List<Collider> now = colliders.Where(c => c != box && Overlap(box, c)).ToList();
                foreach (Collider c in now.Except(rb.touching).ToList())
                    foreach (MonoBehaviour b in rb.gameObject.GetComponents<MonoBehaviour>())
                        Engine.Send(b, "OnCollisionEnter", new Collision { collider = c });
                rb.touching = now;
            }
        }
    }
}
