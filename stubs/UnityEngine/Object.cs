// Stand-in for the engine's Object: names, copies and destruction. A destroyed object compares
// equal to null, as in the engine.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Copies the object, its components and its children to the scene root; the copy is woken
        /// at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = original.copy();
            clone.name += "(Clone)";
            clone.wake();
            return clone;
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                obj.destroy();
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        internal virtual void destroy()
        {
            destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == null)
            {
                return (object)b == null || b.destroyed;
            }
            if ((object)b == null)
            {
                return a.destroyed;
            }
            return (object)a == b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }
    }
}
