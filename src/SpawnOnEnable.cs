using UnityEngine;

/// <summary>
/// Spawns a prefab at this object's position and rotation whenever it is enabled
/// </summary>
public class SpawnOnEnable : MonoBehaviour
{
    public GameObject prefabToSpawn;
    public GameObject container;
    
    // Use this for initialization
    void OnEnable()
    {
        // Runs on every enable, not just the first, so toggling the object spawns again.
        if(prefabToSpawn != null)
        {
            var tx = transform;
            var objectInstance = Instantiate(prefabToSpawn);
            objectInstance.transform.position = tx.position;
            objectInstance.transform.rotation = tx.rotation;
            // Without a container, the instance stays at the scene root.
            if(container != null) {
                objectInstance.transform.parent = container.transform;
            }
        }
    }
}
