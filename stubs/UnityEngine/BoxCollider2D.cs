// Stand-in for the engine's BoxCollider2D: the box at the position on the x-y plane, size scaled
// by localScale.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Bounds box()
        {
            Vector3 position = transform.position;
            Vector3 scale = transform.localScale;
            return new Bounds(new Vector3(position.x, position.y, 0), new Vector3(size.x * scale.x, size.y * scale.y, 0));
        }
    }
}
