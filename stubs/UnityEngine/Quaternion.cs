// Stand-in for the engine's Quaternion. == is approximate, as in the engine.
namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        /// <summary>
        /// Degrees about z, then x, then y, as the engine turns them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return about(y, 0, 1, 0) * about(x, 1, 0, 0) * about(z, 0, 0, 1);
        }

        /// <summary>
        /// The shortest turn from one direction to the other; opposite directions turn half a
        /// circle about an axis at right angles to them.
        /// </summary>
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized;
            Vector3 to = toDirection.normalized;
            float dot = from.x * to.x + from.y * to.y + from.z * to.z;
            if (dot < -0.99999f)
            {
                to = System.MathF.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up;
                dot = -1;
            }
            // The half-way turn: the cross product of from and to, with w = 1 + cos(angle).
            var turn = new Quaternion(from.y * to.z - from.z * to.y, from.z * to.x - from.x * to.z, from.x * to.y - from.y * to.x, 1 + dot);
            float length = System.MathF.Sqrt(turn.x * turn.x + turn.y * turn.y + turn.z * turn.z + turn.w * turn.w);
            return new Quaternion(turn.x / length, turn.y / length, turn.z / length, turn.w / length);
        }

        static Quaternion about(float degrees, float axisX, float axisY, float axisZ)
        {
            float half = degrees * System.MathF.PI / 360;
            float sin = System.MathF.Sin(half);
            return new Quaternion(axisX * sin, axisY * sin, axisZ * sin, System.MathF.Cos(half));
        }

        internal static Quaternion inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * inverse(q);
            return new Vector3(turned.x, turned.y, turned.z);
        }

        public static bool operator ==(Quaternion a, Quaternion b)
        {
            return System.MathF.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.99999f;
        }

        public static bool operator !=(Quaternion a, Quaternion b)
        {
            return !(a == b);
        }
    }
}
