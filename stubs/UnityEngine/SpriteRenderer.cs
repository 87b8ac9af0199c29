// Stand-in for the engine's SpriteRenderer: the settings the scripts change; nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool flipX;
        public bool flipY;
        public Color color = Color.white;
    }
}
