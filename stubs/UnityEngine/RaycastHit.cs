// Stand-in for the engine's RaycastHit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Rigidbody rigidbody;
        public Vector3 point;
        public float distance;
    }
}
