/*
 * Continuously sprays instances of one prefab from this object at randomized intervals, each
 * rotated by a random angle within angleRange and pushed forward with a randomized force, under a
 * container created in Start if none is set. When a Rigidbody2D is found or assigned, its velocity
 * is added to each spray.
 */
using UnityEngine;

public class Sprayer2D : MonoBehaviour
{
    public GameObject sprayedObject;
    public GameObject container;
    public Rigidbody2D inheritedBody;
    public float remainingDelay;

    public Vector2 initialRelativeForce = Vector2.up;
    public float initialForceRange = 1.25f;
    public float angleRange = 90;
    public float minSprayDelay = 0.05f;
    public float maxSprayDelay = 0.05f;

    // Start is called before the first frame update
    void Start()
    {
        if (container == null)
        {
            container = new GameObject("Spawned_from_"+gameObject.name);
        }
        if (inheritedBody == null)
        {
            inheritedBody = gameObject.GetComponent<Rigidbody2D>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        remainingDelay -= Time.deltaTime;

        while (remainingDelay <= 0)
        {
            SpawnRandom();
            remainingDelay += Random.Range(minSprayDelay, maxSprayDelay);
        }
    }

    public void SpawnRandom()
    {
        var spawnedObject = Instantiate(sprayedObject);
        var body = spawnedObject.GetComponent<Rigidbody2D>();
        // Example: angleRange 90 picks an angle between -45 and 45 degrees about z, added to this
        // object's rotation.
        float angle = Random.Range(angleRange * -0.5f, angleRange * 0.5f);
        spawnedObject.transform.position = transform.position;
        spawnedObject.transform.rotation = transform.rotation * Quaternion.Euler(0, 0, angle);
        spawnedObject.transform.parent = container.transform;

        // Base vector plus up to initialForceRange more along the same direction: with defaults,
        // (0,1) to (0,2.25) in the spray's local frame.
        body.AddRelativeForce(
            initialRelativeForce + 
            (initialRelativeForce.normalized * 
            Random.Range(0, initialForceRange))
            );

        if (inheritedBody)
        {
            body.AddForce(inheritedBody.velocity * body.mass);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawLine(transform.position, transform.position + (transform.up * 5));
    }
}
