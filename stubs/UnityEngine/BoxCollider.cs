// Stand-in for the engine's BoxCollider: the box at position + center, size scaled by localScale.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds box()
        {
            Vector3 scale = transform.localScale;
            return new Bounds(transform.position + center, new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z));
        }
    }
}
