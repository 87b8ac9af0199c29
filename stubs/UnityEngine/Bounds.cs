// Stand-in for the engine's Bounds: an axis-aligned box.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min
        {
            get { return center - size * 0.5f; }
        }

        public Vector3 max
        {
            get { return center + size * 0.5f; }
        }

        /// <summary>
        /// Whether the boxes overlap or touch.
        /// </summary>
        internal bool overlaps(Bounds other)
        {
            return min.x <= other.max.x && other.min.x <= max.x
                && min.y <= other.max.y && other.min.y <= max.y
                && min.z <= other.max.z && other.min.z <= max.z;
        }
    }
}
