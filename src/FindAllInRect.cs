/*
 * Finds every collider on the objectFilter layers inside an axis-aligned rectangle and keeps each
 * distinct GameObject in foundObjects. Callers read the result as a list, a first object or a
 * bool. In continuous mode Update repeats the search on a random timer. Otherwise the search runs
 * at Start and on every reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindAllInRect : MonoBehaviour, IGameObjectListSignal, IGameObjectSignal, IBoolSignal {
    public LayerMask objectFilter;

    public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    /// <summary>
    /// When true, bounds is moved by this position only; rotation and scale do not change the
    /// rectangle.
    /// </summary>
    public bool boundsCenterIsRelative = true;

    public float updateIntervalMin = 0.1f;
    public float updateIntervalMax = 0.1f;

    public float timeRemaining = 0.01f;

    public bool continuous = true;

    public Collider2D[] overlaps;
    public List<GameObject> foundObjects;

    // Use this for initialization
    void Start() {
        if (!continuous) {
            castForTarget();
        }
    }

    // Update is called once per frame
    void Update() {
        if (continuous) {
            // check if it's time
            timeRemaining -= Time.deltaTime;
            if (timeRemaining <= 0) {
                timeRemaining += UnityEngine.Random.Range(updateIntervalMin, updateIntervalMax);

                castForTarget();
            }
        }
    }

    void castForTarget() {
        // For example, a bounds with center zero and size one at position (5, 2) searches from
        // (4.5, 1.5) to (5.5, 2.5).
        if (boundsCenterIsRelative) {
            Vector3 offset = transform.position;
            // The Vector3 corners become Vector2, so z is dropped.
            overlaps = Physics2D.OverlapAreaAll(bounds.min + offset, bounds.max + offset, objectFilter);
        } else {
            overlaps = Physics2D.OverlapAreaAll(bounds.min, bounds.max, objectFilter);
        }

        foundObjects.Clear();
        foreach (Collider2D collider in overlaps) {
            GameObject colliderObject = collider.gameObject;
            // One object can own several overlapping colliders; it is kept once.
            if (!foundObjects.Contains(colliderObject)) {
                foundObjects.Add(colliderObject);
            }
        }
    }

    public bool getBoolSignal() {
        return foundObjects.Count > 0;
    }

    public void reset() {
        // Continuous mode clears until its next search; one-shot mode searches again at once.
        if (continuous) {
            foundObjects.Clear();
            overlaps = new Collider2D[0];
        } else {
            castForTarget();
        }
    }

    public void resetBoolSignal() {
        reset();
    }

    public GameObject getGameObjectSignal() {
        // The indexer throws on an empty list, and getBoolSignal tells whether an entry exists.
        return foundObjects[0];
    }

    public void resetGameObjectSignal() {
        reset();
    }

    public List<GameObject> getGameObjectListSignal() {
        return foundObjects;
    }

    public void resetGameObjectListSignal() {
        reset();
    }

    void OnDrawGizmos() {
        // The gizmo shows the rectangle searched, offset by the position only when relative.
        Gizmos.DrawWireCube(boundsCenterIsRelative ? bounds.center + transform.position : bounds.center, bounds.size);
    }
}
