// Stand-in for the engine's 3D physics: the physics step of Engine.Step, contact messages and
// Raycast. There is no collision response: bodies pass through each other.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// The nearest collider the ray meets; as in the engine, one it starts inside is not met.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider collider in Engine.all<Collider>())
            {
                Bounds box = collider.box();
                if (!box.overlaps(new Bounds(origin, Vector3.zero)) && cast(origin, direction, box, maxDistance, out float distance) && (!found || distance < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { collider = collider, rigidbody = collider.attachedRigidbody, point = origin + direction.normalized * distance, distance = distance };
                }
            }
            return found;
        }

        /// <summary>
        /// Where a ray from origin meets the box within maxDistance; an origin inside meets it at 0.
        /// </summary>
        internal static bool cast(Vector3 origin, Vector3 direction, Bounds box, float maxDistance, out float distance)
        {
            Vector3 ray = direction.normalized;
            Vector3 min = box.min;
            Vector3 max = box.max;
            float near = 0;
            float far = maxDistance;
            bool slab(float start, float step, float low, float high)
            {
                if (step == 0)
                {
                    return start >= low && start <= high;
                }
                float first = (low - start) / step;
                float second = (high - start) / step;
                near = Mathf.Max(near, Mathf.Min(first, second));
                far = Mathf.Min(far, Mathf.Max(first, second));
                return near <= far;
            }
            bool hit = slab(origin.x, ray.x, min.x, max.x) && slab(origin.y, ray.y, min.y, max.y) && slab(origin.z, ray.z, min.z, max.z);
            distance = near;
            return hit;
        }

        /// <summary>
        /// Moves the bodies, then tells both objects of each pair of overlapping boxes: Enter, Stay
        /// each later step, Exit when they part. A pair with a destroyed or inactive side is
        /// dropped without Exit.
        /// </summary>
        internal static void step(float deltaTime)
        {
            foreach (Component component in Engine.all<Component>())
            {
                component.simulate(deltaTime);
            }
            List<Collider> colliders = Engine.all<Collider>();
            List<Bounds> boxes = colliders.ConvertAll(collider => collider.box());
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject != colliders[j].gameObject && boxes[i].overlaps(boxes[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now)
            {
                tell(pair.Item1, pair.Item2, touching.Contains(pair) ? "Stay" : "Enter");
            }
            foreach (var pair in touching)
            {
                if (!now.Contains(pair) && live(pair.Item1) && live(pair.Item2))
                {
                    tell(pair.Item1, pair.Item2, "Exit");
                }
            }
            touching = now;
        }

        static bool live(Collider collider)
        {
            return collider != null && collider.gameObject.activeInHierarchy;
        }

        static void tell(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                send(a, "OnTrigger" + phase, b);
                send(b, "OnTrigger" + phase, a);
            }
            else
            {
                send(a, "OnCollision" + phase, collision(a, b, phase));
                send(b, "OnCollision" + phase, collision(b, a, phase));
            }
        }

        static void send(Collider receiver, string message, object argument)
        {
            foreach (Component component in receiver.gameObject.components.ToArray())
            {
                if (component.isEnabled && live(receiver))
                {
                    Engine.send(component, message, argument);
                }
            }
        }

        /// <summary>
        /// The contact is at the centre of the overlap; its normal runs along the axis of least
        /// overlap, from the other box toward this one. On Exit, as in the engine, there is none.
        /// </summary>
        static Collision collision(Collider self, Collider other, string phase)
        {
            Bounds mine = self.box();
            Bounds theirs = other.box();
            Vector3 low = new Vector3(Mathf.Max(mine.min.x, theirs.min.x), Mathf.Max(mine.min.y, theirs.min.y), Mathf.Max(mine.min.z, theirs.min.z));
            Vector3 high = new Vector3(Mathf.Min(mine.max.x, theirs.max.x), Mathf.Min(mine.max.y, theirs.max.y), Mathf.Min(mine.max.z, theirs.max.z));
            Vector3 overlap = high - low;
            Vector3 apart = mine.center - theirs.center;
            Vector3 normal;
            if (overlap.x <= overlap.y && overlap.x <= overlap.z)
            {
                normal = new Vector3(apart.x < 0 ? -1 : 1, 0, 0);
            }
            else if (overlap.y <= overlap.z)
            {
                normal = new Vector3(0, apart.y < 0 ? -1 : 1, 0);
            }
            else
            {
                normal = new Vector3(0, 0, apart.z < 0 ? -1 : 1);
            }
            var contact = new ContactPoint { point = (low + high) * 0.5f, normal = normal };
            return new Collision { gameObject = other.gameObject, contacts = phase == "Exit" ? new ContactPoint[0] : new[] { contact } };
        }
    }
}
