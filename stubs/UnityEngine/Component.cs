// Stand-in for the engine's Component: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;
        internal bool isEnabled;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// One physics step; bodies override it.
        /// </summary>
        internal virtual void simulate(float deltaTime)
        {
        }

        /// <summary>
        /// Takes effect at once; Unity's Destroy finishes only after the frame's update loop.
        /// </summary>
        internal override void destroy()
        {
            if (isEnabled)
            {
                isEnabled = false;
                Engine.send(this, "OnDisable");
            }
            if (awoken)
            {
                Engine.send(this, "OnDestroy");
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }
}
