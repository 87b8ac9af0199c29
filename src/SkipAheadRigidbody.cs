/*
 * Jumps a collider's object forward along its rigidbody's velocity when a trigger event of the
 * configured kind occurs, then blocks further jumps for a cooldown shared by all colliders.
 */
using UnityEngine;

public class SkipAheadRigidbody : MonoBehaviour
{
    public TriggerEvent triggerEvent;
    float cooldownRemaining;
    public float timeSkipDuration = 1;
    public float cooldown = 1;

    // Update is called once per frame
    void Update()
    {
        cooldownRemaining -= Time.deltaTime;
    }

    private void SkipAhead(Collider col)
    {
        var tx = col.gameObject.transform;
        Rigidbody body = col.attachedRigidbody;

        if (body != null)
        {
            // Example: velocity (0,0,4) with timeSkipDuration 1 moves the object 4 units along z,
            // where it would be one second later. Colliders without a rigidbody are ignored and
            // leave the cooldown untouched.
            tx.position += (body.velocity * timeSkipDuration);
            cooldownRemaining = cooldown;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (triggerEvent == TriggerEvent.Enter)
        {
            if (cooldownRemaining <= 0)
            {
                SkipAhead(col);
            }
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if (triggerEvent == TriggerEvent.Stay)
        {
            if (cooldownRemaining <= 0)
            {
                SkipAhead(col);
            }
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (triggerEvent == TriggerEvent.Exit)
        {
            if (cooldownRemaining <= 0)
            {
                SkipAhead(col);
            }
        }
    }

}
