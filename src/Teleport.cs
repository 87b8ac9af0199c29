/*
 * Moves any object that touches this one to the target's position and rotation, reacting to
 * trigger or collision entry or exit depending on triggerEvent; other event kinds do nothing here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Teleport : MonoBehaviour {
    public Transform target;
    public TriggerEvent triggerEvent;

    void Start () { }

    // Update is called once per frame
    void Update () { }

    private void OnTriggerEnter(Collider col)
    {
        if(triggerEvent == TriggerEvent.Enter)
        {
            // The collider's own GameObject is moved, which may be a child of the object carrying
            // its rigidbody, so only that child is placed at the target.
            Transform tx = col.gameObject.transform;
            tx.position = target.position;
            tx.rotation = target.rotation;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (triggerEvent == TriggerEvent.Exit)
        {
            Transform tx = col.gameObject.transform;
            tx.position = target.position;
            tx.rotation = target.rotation;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (triggerEvent == TriggerEvent.Enter)
        {
            Transform tx = col.gameObject.transform;
            tx.position = target.position;
            tx.rotation = target.rotation;
        }
    }

    private void OnCollisionExit(Collision col)
    {
        if (triggerEvent == TriggerEvent.Exit)
        {
            Transform tx = col.gameObject.transform;
            tx.position = target.position;
            tx.rotation = target.rotation;
        }
    }
}
