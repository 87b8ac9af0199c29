// Stand-in for the engine's MonoBehaviour: the base of the scripts, and their coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield now; Engine.Step resumes it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.advance(coroutine);
            return coroutine;
        }
    }
}
