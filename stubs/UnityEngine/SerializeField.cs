// Stand-in for the engine's SerializeField: marks a private field that the inspector shows and a
// copy keeps.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
