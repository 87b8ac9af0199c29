using UnityEngine;

/// <summary>
/// This is a way to do things in a scene, without necessarily
///  creating gameobjects. This makes the yaml smaller,
///  allowing much, much, much larger scenes. once loaded it
///  can vanish into the ether.
/// </summary>
public class SpawnRef : MonoBehaviour
{

    public GameObject prefab;
    public int groupNum;
    public bool didSpawn = false;
    public bool autoSpawn = true;
    public bool autoDestroy = true;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawCube(transform.position, Vector3.one);
    }

    // Use this for initialization
    void Start()
    {

        // We were not actually spawned yet!
        if (autoSpawn) {

            // This requires a parent; a root-level SpawnRef with autoSpawn set would throw here.
            SpawnIn(gameObject.transform.parent.gameObject);
        }
    }

    public void SpawnIn(GameObject container)
    {
        // Position, rotation and scale are read before Instantiate so they come from this marker.
        var position = transform.position;
        var rotation = transform.rotation;
        var scale = transform.localScale;
        var spawn = Instantiate(prefab);
        spawn.transform.position = position;
        spawn.transform.rotation = rotation;
        spawn.transform.localScale = scale;
        // Parented after the world position is set, so its world placement is kept.
        spawn.transform.parent = container.transform;
        didSpawn = true;
        if (autoDestroy)
        {
            // Destroys the marker by default, leaving only the spawned object in the scene.
            Destroy(gameObject);
        }
    }
}
