// Stand-in for the engine's Collider2D: a box on the x-y plane that the 2D queries test.
namespace UnityEngine
{
    public abstract class Collider2D : Component
    {
        internal abstract Bounds box();
    }
}
