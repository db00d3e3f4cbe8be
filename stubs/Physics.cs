// Stand-in for the game engine's physics (UnityEngine): axis-aligned box colliders, raycasts, and the
// trigger checks that Engine runs after each fixed step. A plain stand-in; see ../shared/ENGINE.md.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        // The box, in world space.
        public Vector3 center, size;
        public bool isTrigger;

        internal bool Contains(Vector3 p)
        {
            Vector3 d = p - center;
            return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest active collider that the ray meets within maxDistance; as in the engine, a
        // collider that holds the ray's origin is not met.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is Collider box) || box.Contains(origin)) continue;
                    float near = 0, far = float.MaxValue;
                    if (!Slab(origin.x, dir.x, box.center.x, box.size.x, ref near, ref far)
                        || !Slab(origin.y, dir.y, box.center.y, box.size.y, ref near, ref far)
                        || !Slab(origin.z, dir.z, box.center.z, box.size.z, ref near, ref far)
                        || near > best) continue;
                    best = near;
                    hitInfo = new RaycastHit { point = origin + dir * near, collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        private static bool Slab(float origin, float dir, float center, float size, ref float near, ref float far)
        {
            float min = center - size / 2, max = center + size / 2;
            if (Math.Abs(dir) < 1e-9f) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
