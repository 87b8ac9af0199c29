// Stand-in for the engine's GameObject: components, children and the active state.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        internal bool kept;

        /// <summary>
        /// Any int is kept here, while Unity rejects layers outside 0 to 31.
        /// </summary>
        public int layer;

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                if (value)
                {
                    wake();
                }
                else
                {
                    sleep();
                }
            }
        }

        /// <summary>
        /// The host adds components, so they wake at the next step; like the engine's scene load,
        /// null public strings, arrays and lists start empty.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity sends Awake and OnEnable during AddComponent itself when the object is active.
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                System.Type type = field.FieldType;
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                if (type == typeof(string))
                {
                    field.SetValue(component, "");
                }
                else if (type.IsArray)
                {
                    field.SetValue(component, System.Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, System.Activator.CreateInstance(type));
                }
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// This object and all below it.
        /// </summary>
        internal List<GameObject> tree()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.children)
            {
                list.AddRange(child.gameObject.tree());
            }
            return list;
        }

        /// <summary>
        /// Awake (once) and OnEnable to every component that is active in the hierarchy and not
        /// yet enabled.
        /// </summary>
        internal void wake()
        {
            foreach (GameObject gameObject in tree())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (!component.awoken && gameObject.activeInHierarchy && !component.destroyed)
                    {
                        component.awoken = true;
                        Engine.send(component, "Awake");
                    }
                    if (!component.isEnabled && component.awoken && gameObject.activeInHierarchy && !component.destroyed)
                    {
                        component.isEnabled = true;
                        Engine.send(component, "OnEnable");
                    }
                }
            }
        }

        internal void sleep()
        {
            foreach (GameObject gameObject in tree())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component.isEnabled)
                    {
                        component.isEnabled = false;
                        Engine.send(component, "OnDisable");
                    }
                }
            }
        }

        /// <summary>
        /// Everything here happens at once; Unity's Destroy removes the object only after the
        /// current update loop.
        /// </summary>
        internal override void destroy()
        {
            sleep();
            foreach (GameObject gameObject in tree())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    component.destroy();
                }
                gameObject.transform.destroyed = true;
                gameObject.destroyed = true;
                gameObject.inScene = false;
                Engine.objects.Remove(gameObject);
            }
            transform.attach(null);
        }

        /// <summary>
        /// A copy of this object, its components and its children; a serialized reference to a
        /// part of the original points at the matching part of the copy.
        /// </summary>
        internal GameObject copy()
        {
            var parts = new Dictionary<Object, Object>();
            GameObject clone = copy(parts);
            foreach (KeyValuePair<Object, Object> pair in parts)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    copyFields(pair.Key, pair.Value, parts);
                }
            }
            return clone;
        }

        /// <summary>
        /// Copies names, poses, layer, active state and children, and makes each component anew;
        /// every part is recorded with its copy.
        /// </summary>
        GameObject copy(Dictionary<Object, Object> parts)
        {
            var clone = new GameObject(name) { layer = layer, activeSelf = activeSelf };
            parts[this] = clone;
            parts[transform] = clone.transform;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                var part = (Component)System.Activator.CreateInstance(component.GetType());
                part.gameObject = clone;
                parts[component] = part;
                clone.components.Add(part);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.copy(parts).transform.attach(clone.transform);
            }
            return clone;
        }
    }
}
