// Stand-in for the engine's Input: what the host holds with Engine.SetButton, SetMouseButton and
// SetKey. "Down" is held now and not at the previous frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetButton(string buttonName)
        {
            return Engine.held.Contains(buttonName);
        }

        public static bool GetMouseButton(int button)
        {
            return Engine.held.Contains(button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Engine.down(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down(key);
        }
    }
}
