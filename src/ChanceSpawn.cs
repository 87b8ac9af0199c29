/*
 * On its first frame, rolls a percentage and, if the roll is under the threshold, instantiates one
 * randomly picked prefab as a sibling, optionally copying this pose; the placeholder then destroys
 * itself either way.
 */
using UnityEngine;

public class ChanceSpawn : MonoBehaviour
{
    public GameObject[] possibleSpawns;
    public float chanceOfSpawning = 100;
    public bool autoAlign = true;

    // Use this for initialization
    void Start()
    {
        var chance = Random.Range(0.0f, 100f);
        // Example: chanceOfSpawning 30 spawns when the roll lands below 30, about 30% of the time.
        if (chance < chanceOfSpawning)
        {
            int chosenIndex = Random.Range(0, possibleSpawns.Length);
            var myChosenSpawn = Instantiate(possibleSpawns[chosenIndex]);
            myChosenSpawn.transform.parent = transform.parent;
            if (autoAlign)
            {
                myChosenSpawn.transform.position = transform.position;
                myChosenSpawn.transform.rotation = transform.rotation;
            }
        }
        Destroy(gameObject);
    }

}
