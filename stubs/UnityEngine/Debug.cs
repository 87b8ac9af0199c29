// Stand-in for the engine's Debug: messages go to standard output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            System.Console.WriteLine(format, args);
        }
    }
}
