// Stand-in for the engine's WaitForFixedUpdate: a coroutine that yields it resumes after the next
// physics step.
namespace UnityEngine
{
    public class WaitForFixedUpdate
    {
    }
}
