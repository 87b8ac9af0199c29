// Stand-in for the engine's KeyCode: the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        E = 101,
    }
}
