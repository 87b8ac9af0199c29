// Stand-in for the engine's EventType: the event types the scripts read.
namespace UnityEngine
{
    public enum EventType
    {
        keyDown = 4,
    }
}
