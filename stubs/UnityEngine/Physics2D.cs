// Stand-in for the engine's 2D physics queries over BoxCollider2D boxes. A layer mask keeps a
// collider when (mask & (1 << layer)) != 0.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return within(layerMask).Find(collider =>
            {
                Bounds box = collider.box();
                var nearest = new Vector3(Mathf.Clamp(point.x, box.min.x, box.max.x), Mathf.Clamp(point.y, box.min.y, box.max.y), 0);
                return Vector3.Distance(nearest, point) <= radius;
            });
        }

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
        {
            var low = new Vector3(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y), 0);
            var high = new Vector3(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y), 0);
            var area = new Bounds((low + high) * 0.5f, high - low);
            return within(layerMask).FindAll(collider => collider.box().overlaps(area)).ToArray();
        }

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D[] hits = CircleCastAll(origin, radius, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : new RaycastHit2D();
        }

        /// <summary>
        /// The sweep tests each box grown by the radius; the hits are sorted by distance.
        /// </summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in within(layerMask))
            {
                Bounds box = collider.box();
                // With square corners on the grown box, a sweep past a corner can hit here where
                // the engine's round sweep would not.
                box.size += new Vector3(2 * radius, 2 * radius, 0);
                if (Physics.cast(origin, direction, box, distance, out float along))
                {
                    // Here point is the circle's centre at the hit; the engine reports the contact
                    // on the collider's surface.
                    Vector3 point = origin + direction.normalized * along;
                    hits.Add(new RaycastHit2D { collider = collider, point = point, distance = along });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        static List<Collider2D> within(int layerMask)
        {
            return Engine.all<Collider2D>().FindAll(collider => (layerMask & (1 << collider.gameObject.layer)) != 0);
        }
    }
}
