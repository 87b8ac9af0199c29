/*
 * Keeps a list of the distinct GameObjects inside this 3D trigger. Entries are added on enter and
 * removed on exit. Each frame the list also drops entries that were destroyed or deactivated,
 * since those may leave with no exit event.
 */
using UnityEngine;
using System.Collections.Generic;

public class OverlapTracker : MonoBehaviour {

    public List<GameObject> overlappingGameObjects;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Removal comes in a second pass because changing a List during foreach throws.
        List<GameObject> objectsToRemove = new List<GameObject>();
        foreach(GameObject go in overlappingGameObjects) {
            // Destroyed objects compare equal to null in Unity. activeSelf ignores parents, so a
            // child of an inactive parent stays listed.
            if (go == null || !go.activeSelf) {
                objectsToRemove.Add(go);
            }
        }
        foreach(GameObject objectToRemove in objectsToRemove) {
            overlappingGameObjects.Remove(objectToRemove);
        }
	}

    void OnTriggerEnter(Collider col) {
        if (!overlappingGameObjects.Contains(col.gameObject)) {
            overlappingGameObjects.Add(col.gameObject);
        }
    }

    void OnTriggerExit(Collider col) {
        if (overlappingGameObjects.Contains(col.gameObject)) {
            overlappingGameObjects.Remove(col.gameObject);
        }
    }
}
