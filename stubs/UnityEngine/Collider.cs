// Stand-in for the engine's Collider: a box in the world that the physics step and Raycast test.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        /// <summary>
        /// The Rigidbody of its object or of a parent.
        /// </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform tx = transform; tx != null; tx = tx.parent)
                {
                    Rigidbody body = tx.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal abstract Bounds box();
    }
}
