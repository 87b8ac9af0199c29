// Stand-in for the engine's Application: Quit asks the host to stop (Engine.quitRequested).
namespace UnityEngine
{
    public static class Application
    {
        public static void Quit()
        {
            Engine.quitRequested = true;
        }
    }
}
