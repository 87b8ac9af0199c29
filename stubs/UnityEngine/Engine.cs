// Host side of the engine stand-in, not an engine type: what the editor and the player do. It
// holds the scene, runs frames, presses buttons and types keys.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<object> held = new HashSet<object>();
        internal static HashSet<object> heldBefore = new HashSet<object>();

        /// <summary>
        /// Set by Application.Quit; the host then stops running frames.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// One frame: wake what the host added, Start, FixedUpdate, the physics step, fixed-step
        /// coroutines, Update, the other coroutines; then the frame's "down" input ends.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject root in objects.FindAll(gameObject => gameObject.transform.parent == null))
            {
                root.wake();
            }
            broadcast("Start", true);
            broadcast("FixedUpdate");
            Physics.step(deltaTime);
            resume(true);
            broadcast("Update");
            resume(false);
            heldBefore = new HashSet<object>(held);
            Time.renderedFrameCount++;
        }

        /// <summary>
        /// An empty scene, no input, frame 0, scene 0.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            held.Clear();
            heldBefore.Clear();
            Physics.touching.Clear();
            Time.renderedFrameCount = 0;
            SceneManager.activeIndex = 0;
            quitRequested = false;
        }

        /// <summary>
        /// Takes the object out of the scene: it gets no messages and Instantiate copies it.
        /// </summary>
        public static void Prefab(GameObject gameObject)
        {
            foreach (GameObject part in gameObject.tree())
            {
                part.inScene = false;
                objects.Remove(part);
            }
        }

        public static void SetButton(string buttonName, bool isHeld)
        {
            set(buttonName, isHeld);
        }

        public static void SetMouseButton(int button, bool isHeld)
        {
            set(button, isHeld);
        }

        public static void SetKey(KeyCode key, bool isHeld)
        {
            set(key, isHeld);
        }

        /// <summary>
        /// A key press with that character: OnGUI to every active component.
        /// </summary>
        public static void Type(char character)
        {
            Event.current = new Event { type = EventType.keyDown, character = character };
            broadcast("OnGUI");
            Event.current = null;
        }

        static void set(object input, bool isHeld)
        {
            if (isHeld)
            {
                held.Add(input);
            }
            else
            {
                held.Remove(input);
            }
        }

        internal static bool down(object input)
        {
            return held.Contains(input) && !heldBefore.Contains(input);
        }

        /// <summary>
        /// Every component of type T on an object active in the hierarchy.
        /// </summary>
        internal static List<T> all<T>()
        {
            var found = new List<T>();
            foreach (GameObject gameObject in objects.FindAll(candidate => candidate.activeInHierarchy))
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// The message to each enabled component; Start only to those not yet started, the
        /// others only to those started.
        /// </summary>
        static void broadcast(string message, bool starting = false)
        {
            foreach (Component component in all<Component>())
            {
                if (component.isEnabled && component.started != starting && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    send(component, message);
                }
            }
        }

        /// <summary>
        /// Calls the component's method of that name, public or private, with the argument where
        /// it takes one.
        /// </summary>
        internal static void send(Component component, string message, object argument = null)
        {
            for (System.Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                    return;
                }
            }
        }

        internal static void advance(Coroutine coroutine)
        {
            coroutine.frame = Time.renderedFrameCount;
            if (coroutine.owner && coroutine.routine.MoveNext())
            {
                if (!coroutines.Contains(coroutine))
                {
                    coroutines.Add(coroutine);
                }
            }
            else
            {
                coroutines.Remove(coroutine);
            }
        }

        /// <summary>
        /// Resumes the coroutines that yielded in an earlier frame, those waiting on the fixed step
        /// or the others.
        /// </summary>
        static void resume(bool fixedStep)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < Time.renderedFrameCount && (coroutine.routine.Current is WaitForFixedUpdate) == fixedStep)
                {
                    advance(coroutine);
                }
            }
        }
    }
}
