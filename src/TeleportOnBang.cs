/*
 * Subscribes to a Banger in Start and, on each bang, places objectToTeleport at the target's
 * position, optionally copying rotation and zeroing its Rigidbody velocity; OnDestroy
 * unsubscribes.
 */
using UnityEngine;

/// <summary>
/// A component that moves an object to a target transform whenever the banger fires.
/// </summary>
public class TeleportOnBang : MonoBehaviour
{
    public Banger banger;
    public GameObject objectToTeleport;
    public Transform targetTransform;
    public bool applyRotation;
    public bool resetRigidbodyVelocity;

    bool didInit;

    // Use this for initialization
    void Start()
    {
        if (!didInit)
        {
            banger.AddBangListener(HandleBang);
            didInit = true;
        }
    }

    void HandleBang() {
        objectToTeleport.transform.position = targetTransform.position;
        if (applyRotation)
        {
            objectToTeleport.transform.rotation = targetTransform.rotation;
        }
        if (resetRigidbodyVelocity)
        {
            // Only a 3D Rigidbody is looked up; a Rigidbody2D keeps its velocity.
            var body = objectToTeleport.GetComponent<Rigidbody>();
            if (body != null)
            {
                body.velocity = Vector3.zero;
            }
        }
    }

    void OnDestroy()
    {
        // The banger may already be gone when both are torn down together.
        if(banger != null)
        {
            banger.RemoveBangListener(HandleBang);
        }
    }
}
