// Stand-in for the engine's UnityEngine.UI namespace, which the scripts name in using lines but
// do not use; this type only makes the namespace exist.
namespace UnityEngine.UI
{
    internal class Placeholder
    {
    }
}
