/*
 * Static helpers that instantiate and destroy GameObjects through Unity's Object methods, callable
 * without a component instance.
 */
using UnityEngine;

public class SpawnInterface
{
    public static GameObject Spawn(GameObject prefab)
    {
        var newObject = MonoBehaviour.Instantiate(prefab);
        return newObject;
    }

    public static void Destroy(GameObject obj)
    {
        MonoBehaviour.Destroy(obj);
    }
}
