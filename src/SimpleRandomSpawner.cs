/*
 * Spawns randomly chosen prefabs at random points inside a box around this object, on randomized
 * delays, parenting each under a container. With usePool, Start pre-creates inactive instances per
 * prefab, SpawnPrefab takes from that free list and records the object as spawned, and CleanSpawns
 * moves spawned objects that have gone inactive back to the free list each frame. Objects return
 * to the pool only after they are deactivated elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleRandomSpawner : MonoBehaviour
{
    public GameObject[] prefabsToSpawn;
    public GameObject container;
    public float remainingDelay;
    public bool usePool = false;

    public Bounds relativeBounds = new Bounds(Vector3.zero, new Vector3(5, 5, 0));
    public float maxSpawnDelay = 0.1f;
    public float minSpawnDelay = 0.05f;
    public int initPoolCount = 50;

    /// <summary>
    /// Keyed by prefab asset: this holds free inactive instances, spawnedItems the ones handed out.
    /// Both are filled only when usePool is set, so SpawnPrefab's lookups need Start to have run.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> pooledItems =
        new Dictionary<GameObject, List<GameObject>>();
    private Dictionary<GameObject, List<GameObject>> spawnedItems =
        new Dictionary<GameObject, List<GameObject>>();

    // Start is called before the first frame update
    void Start()
    {
        if (container == null)
        {
            container = new GameObject("SpawnGroup_"+gameObject.name);
        }
        var containerTx = container.transform;

        if (usePool)
        {
            foreach (var prefab in prefabsToSpawn)
            {
                var prefabList = new List<GameObject>();

                for (int i = 0; i < initPoolCount; i++)
                {
                    GameObject instance = Instantiate(prefab);
                    instance.transform.parent = containerTx;
                    instance.SetActive(false);
                    prefabList.Add(instance);
                }
                this.pooledItems.Add(prefab, prefabList);
                this.spawnedItems.Add(prefab, new List<GameObject>());
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        remainingDelay -= Time.deltaTime;

        // A loop, not an if, so a long frame spawns several objects. Example: delay -0.12 with a
        // fixed delay of 0.05 spawns three times (-0.12, -0.07, -0.02) before going positive.
        while(remainingDelay <= 0)
        {
            SpawnAtRandomPosition();
            remainingDelay += Random.Range(minSpawnDelay, maxSpawnDelay);
        }

        if (usePool)
        {
            CleanSpawns();
        }
    }

    /**
     * Move any inactive spawned objects to the free pool so they can be reused
     */
    private void CleanSpawns()
    {
        var removalList = new List<GameObject>();
        foreach(var spawnPair in this.spawnedItems)
        {
            var spawnList = spawnPair.Value;

            var poolList = pooledItems[spawnPair.Key];

            removalList.Clear();
            foreach(var spawn in spawnList)
            {
                if (!spawn.activeInHierarchy)
                {
                    removalList.Add(spawn);
                }
            }

            // Removal happens in a second pass because a List cannot be modified while foreach
            // walks it.
            foreach(var spawn in removalList)
            {
                spawnList.Remove(spawn);
                poolList.Add(spawn);
            }
        }
    }

    private void SpawnAtRandomPosition()
    {
        var offset = transform.position;
        // Bounds are relative to this object's current position; the default 5x5x0 box spans plus
        // or minus 2.5 on x and y and gives z equal to the spawner's z.
        var min = relativeBounds.min + offset;
        var max = relativeBounds.max + offset;
        var spawnPos = new Vector3(
            Random.Range(min.x, max.x),
            Random.Range(min.y, max.y),
            Random.Range(min.z, max.z)
        );

        var index = Random.Range(0, prefabsToSpawn.Length); 
        var prefab = prefabsToSpawn[index];

        GameObject spawn = SpawnPrefab(prefab);
        spawn.transform.position = spawnPos;
        spawn.transform.parent = container.transform;
    }

    private GameObject SpawnPrefab(GameObject prefab)
    {
        if (usePool)
        {
            var pool = pooledItems[prefab];

            GameObject newSpawn;
            int lastIndex = pool.Count - 1;
            // An empty pool falls back to a new instance, which still joins the spawned list and
            // can be pooled later.
            if (lastIndex > -1)
            {
                newSpawn = pool[lastIndex];
                pool.RemoveAt(lastIndex);
                newSpawn.SetActive(true);
            } else
            {
                newSpawn = Instantiate(prefab);
            }

            this.spawnedItems[prefab].Add(newSpawn);
            return newSpawn;
        } else
        {
            return Instantiate(prefab);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(relativeBounds.center + transform.position, relativeBounds.size);
    }
}
