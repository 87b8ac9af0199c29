// Stand-in for the engine's TooltipAttribute, an inspector hint.
namespace UnityEngine
{
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
