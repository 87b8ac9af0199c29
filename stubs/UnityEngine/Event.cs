// Stand-in for the engine's GUI Event: the key press that Engine.Type sends.
namespace UnityEngine
{
    public class Event
    {
        public static Event current { get; internal set; }

        public EventType type;
        public char character;

        public bool isKey
        {
            get { return type == EventType.keyDown; }
        }
    }
}
