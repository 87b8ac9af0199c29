/*
 * Sweeps a circle of circleRadius from this position along transform.up for castDistance and keeps
 * each distinct GameObject whose collider it touches on the objectFilter layers. Callers read the
 * result as a list, a first object or a bool. In continuous mode Update repeats the sweep on a
 * random timer. Otherwise the sweep runs once at Start and again on every reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleCastAll : MonoBehaviour, IGameObjectListSignal, IGameObjectSignal, IBoolSignal {
    public LayerMask objectFilter;

    public float circleRadius = 0.5f;
    public float castDistance = 2;

    public float updateIntervalMin = 0.1f;
    public float updateIntervalMax = 0.1f;

    /// <summary>
    /// Starts small so the first continuous sweep runs on about the first frame.
    /// </summary>
    public float timeRemaining = 0.01f;

    public bool continuous = true;

    public RaycastHit2D[] hits;
    public List<GameObject> foundObjects;

	// Use this for initialization
	void Start () {
        if (!continuous) {
            castForTarget();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (continuous) {
            // check if it's time
            timeRemaining -= Time.deltaTime;
            if (timeRemaining <= 0) {
                // Adding keeps any overshoot, so the timing does not drift; with min 0.1 and max
                // 0.3 the next sweep comes 0.1 to 0.3 s later.
                timeRemaining += UnityEngine.Random.Range(updateIntervalMin, updateIntervalMax);

                castForTarget();
            }
        }
    }

    void castForTarget() {
        hits = Physics2D.CircleCastAll(transform.position, circleRadius, transform.up, castDistance, objectFilter);
        // Each sweep replaces the previous result.
        foundObjects.Clear();
        foreach(RaycastHit2D hit in hits) {
            if (hit.collider != null) {
                GameObject hitObject = hit.collider.gameObject;

                // An object with several colliders gives several hits; this keeps it once.
                if (!foundObjects.Contains(hitObject)) {
                    foundObjects.Add(hitObject);
                }
            }
        }
    }

    public bool getBoolSignal() {
        return foundObjects.Count > 0;
    }

    public void reset() {
        // Continuous mode reports nothing until the next timed sweep; one-shot mode sweeps again
        // at once.
        if (continuous) {
            foundObjects.Clear();
            hits = new RaycastHit2D[0];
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
        Vector3 topPos = transform.position;
        Vector3 bottomPos = topPos + transform.up * castDistance;
        Vector3 l = -transform.right * circleRadius;
        Vector3 r = transform.right * circleRadius;
        Vector3 b = -transform.up * circleRadius;
        Vector3 t = transform.up * circleRadius;

        // The four parallel lines and the circles at both ends outline the swept area.
        Gizmos.DrawLine(topPos + l, bottomPos + l);
        Gizmos.DrawLine(topPos + r, bottomPos + r);
        Gizmos.DrawLine(topPos + b, bottomPos + b);
        Gizmos.DrawLine(topPos + t, bottomPos + t);

        Gizmos.DrawWireSphere(topPos, circleRadius);
        Gizmos.DrawWireSphere(bottomPos, circleRadius);
    }
}
