/*
 * Sweeps a circle of circleRadius from this position along transform.up for castDistance and keeps
 * only the first collider hit on the objectFilter layers, as foundObject. In continuous mode
 * Update repeats the sweep on a random timer whose overshoot carries over. Otherwise it sweeps at
 * Start and on every reset. getBoolSignal and getGameObjectSignal both read foundObject.
 */
using UnityEngine;

public class CircleCastNearest : MonoBehaviour, IGameObjectSignal, IBoolSignal {
    public LayerMask objectFilter;

    public float circleRadius = 0.5f;
    public float castDistance = 2;

    public float updateIntervalMin = 0.1f;
    public float updateIntervalMax = 0.1f;

    public float timeRemaining = 0.01f;

    public bool continuous = true;

    public RaycastHit2D hit;
    public GameObject foundObject;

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
        // When nothing is hit, the returned hit has a null collider, and that clears foundObject
        // below.
        hit = Physics2D.CircleCast(transform.position, circleRadius, transform.up, castDistance, objectFilter);
        if (hit.collider != null) {
            foundObject = hit.collider.gameObject;
        } else {
            foundObject = null;
        }
    }

    public bool getBoolSignal() {
        return foundObject != null;
    }

    public void reset() {
        // The result is cleared first, so continuous mode reports nothing until its next sweep.
        foundObject = null;
        hit = new RaycastHit2D();
        // One-shot mode has no timer, so it refreshes here.
        if (!continuous) {
            castForTarget();
        }
    }

    public void resetBoolSignal() {
        reset();
    }

    public GameObject getGameObjectSignal() {
        return foundObject;
    }

    public void resetGameObjectSignal() {
        reset();
    }

    void OnDrawGizmos() {
        Vector3 topPos = transform.position;
        Vector3 bottomPos = topPos + transform.up * castDistance;
        // These offsets, scaled by circleRadius, outline the swept area between the start and end
        // circles.
        Vector3 l = -transform.right * circleRadius;
        Vector3 r = transform.right * circleRadius;
        Vector3 b = -transform.up * circleRadius;
        Vector3 t = transform.up * circleRadius;

        Gizmos.DrawLine(topPos + l, bottomPos + l);
        Gizmos.DrawLine(topPos + r, bottomPos + r);
        Gizmos.DrawLine(topPos + b, bottomPos + b);
        Gizmos.DrawLine(topPos + t, bottomPos + t);

        Gizmos.DrawWireSphere(topPos, circleRadius);
        Gizmos.DrawWireSphere(bottomPos, circleRadius);
    }
}
