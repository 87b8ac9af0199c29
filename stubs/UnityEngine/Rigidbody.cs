// Stand-in for the engine's Rigidbody: forces, gravity and drag move it at each physics step.
// Bodies pass through each other.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag = 0;
        public float angularDrag = 0.05f;
        public bool useGravity = true;

        Vector3 force;
        Vector3 acceleration;

        public Vector3 position
        {
            get { return transform.position; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
        }

        /// <summary>
        /// Force and Acceleration apply at the next step; Impulse and VelocityChange at once.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force)
            {
                this.force += force;
            }
            else if (mode == ForceMode.Acceleration)
            {
                acceleration += force;
            }
            else if (mode == ForceMode.Impulse)
            {
                velocity += force * (1 / mass);
            }
            else
            {
                velocity += force;
            }
        }

        internal override void simulate(float deltaTime)
        {
            velocity += (force * (1 / mass) + acceleration) * deltaTime;
            if (useGravity)
            {
                velocity += Physics.gravity * deltaTime;
            }
            velocity = velocity * (1 / (1 + drag * deltaTime));
            transform.position += velocity * deltaTime;
            force = acceleration = Vector3.zero;
        }
    }
}
