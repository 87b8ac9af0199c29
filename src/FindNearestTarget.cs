/*
 * Looks for one collider on the objectFilter layers within a circle around this position plus
 * offset, and stores its GameObject in foundObject. In continuous mode Update repeats the check on
 * a random timer. Otherwise it checks at Start and again on every reset.
 */
using UnityEngine;

public class FindNearestTarget : MonoBehaviour, IGameObjectSignal, IBoolSignal {
    public LayerMask objectFilter;

    /// <summary>
    /// Added in world space, so rotation and scale do not move it.
    /// </summary>
    public Vector3 offset = Vector3.zero;
    public float radius = 10;

    public float updateIntervalMin = 0.1f;
    public float updateIntervalMax = 0.1f;

    public float timeRemaining = 0.01f;

    public bool continuous = true;

    public GameObject foundObject = null;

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
        // The radius scales with localScale.x only: a radius of 10 at an x scale of 2 checks 20
        // units.
        var hit = Physics2D.OverlapCircle(transform.position + offset, radius * transform.localScale.x, objectFilter);
        if (hit != null) {
            foundObject = hit.gameObject;
        } else {
            foundObject = null;
        }
    }

    public bool getBoolSignal() {
        return foundObject != null;
    }

    public void reset() {
        // Continuous mode reports null until the next check.
        foundObject = null;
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
        Vector3 pos = transform.position + offset;
        // Uses the same center and scaled radius as the check.
        Gizmos.DrawWireSphere(pos, radius * transform.localScale.x);
    }
}
