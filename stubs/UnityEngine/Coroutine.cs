// Stand-in for the engine's Coroutine: a running routine and the frame it last yielded in.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }
}
