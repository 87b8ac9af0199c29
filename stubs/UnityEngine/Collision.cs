// Stand-in for the engine's Collision: the other object and the contact.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}
