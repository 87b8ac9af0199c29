// Stand-in for the engine's Object: names, copies and destruction. A destroyed object compares
// equal to null, as in the engine.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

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

        /// <summary>
        /// Copies the serialized fields, public or [SerializeField] and not delegates, as the
        /// engine's copy does.
        /// </summary>
        internal static void copyFields(object original, object clone, Dictionary<Object, Object> parts)
        {
            for (System.Type type = original.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !typeof(System.Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(clone, copyValue(field.GetValue(original), parts));
                    }
                }
            }
        }

        /// <summary>
        /// A reference to a copied part becomes its copy; arrays, lists and objects of the project's
        /// own [System.Serializable] classes are copied item by item; anything else stays.
        /// </summary>
        static object copyValue(object value, Dictionary<Object, Object> parts)
        {
            if (value is Object part)
            {
                return parts.TryGetValue(part, out Object match) ? match : part;
            }
            if (value is System.Array array)
            {
                System.Array copied = System.Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copied.SetValue(copyValue(array.GetValue(i), parts), i);
                }
                return copied;
            }
            System.Type type = value?.GetType();
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copied = (IList)System.Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copied.Add(copyValue(item, parts));
                }
                return copied;
            }
            if (type != null && type.IsClass && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(System.SerializableAttribute), false))
            {
                object copied = System.Activator.CreateInstance(type);
                copyFields(value, copied, parts);
                return copied;
            }
            return value;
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
