using UnityEngine;

public class PhysicsSpawn : MonoBehaviour
{
    public GameObject prefabToSpawn;
    public TriggerEvent triggerEvent;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// With no rotation passed, default(Quaternion) is all zeros rather than identity.
    /// </summary>
    private void SpawnObjectAt(Vector3 pos, Quaternion rot = default(Quaternion))
    {
        GameObject newObject = Instantiate(prefabToSpawn);
        Transform tx = newObject.transform;
        tx.position = pos;
        tx.rotation = rot;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (triggerEvent == TriggerEvent.Enter)
        {
            var tx = col.transform;
            // Trigger spawns copy the entering collider's position and rotation.
            SpawnObjectAt(tx.position, tx.rotation);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (triggerEvent == TriggerEvent.Exit)
        {
            var tx = col.transform;
            SpawnObjectAt(tx.position, tx.rotation);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (triggerEvent == TriggerEvent.Enter)
        {
            // The spawn's up is turned to the contact normal.
            var contact = col.contacts[0];
            SpawnObjectAt(contact.point, Quaternion.FromToRotation(Vector3.up, contact.normal));
        }
    }

    private void OnCollisionExit(Collision col)
    {
        if (triggerEvent == TriggerEvent.Exit)
        {
            // A collision that ends has no contacts, so the spawn copies the leaving object's pose.
            var tx = col.gameObject.transform;
            SpawnObjectAt(tx.position, tx.rotation);
        }
    }
}
