// Stand-in for the engine's Rigidbody2D: forces move it at each physics step, on the x-y plane.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }

        /// <summary>
        /// The force turned by the body's rotation.
        /// </summary>
        public void AddRelativeForce(Vector2 relativeForce)
        {
            AddForce(transform.rotation * relativeForce);
        }

        internal override void simulate(float deltaTime)
        {
            velocity += force * (deltaTime / mass);
            transform.position += (Vector3)(velocity * deltaTime);
            force = new Vector2();
        }
    }
}
