using UnityEngine;

/// <summary>
/// Parents objectTransform, this transform by default, to the transform of a collider that enters
/// or exits this 3D trigger, chosen by triggerEvent. Update ends the ride after a time or distance
/// limit, restoring the saved parent and, with snapBack, the starting pose. timePassed counts ride
/// time while riding; afterwards it counts the wait before another ride, but only when riding again
/// is permitted.
/// </summary>
public class Reparenter : MonoBehaviour {

    public TriggerEvent triggerEvent;
    public Transform objectTransform;

    public bool limitRideTime;
    public float timeToRide;

    public bool limitRideDistance;
    public float distanceToRide;

    public bool permitRidingAgain;
    public float waitToRideAgain;

    private bool riding;
    private bool rodeOnce;
    private Transform originalParent;
    private float timePassed;
    private Vector3 rideStartPos;

    public bool snapBack;
    private Quaternion rideStartRot;

    private void Start() {
        // Set in Start, so a reparent before Start finds no target.
        if (objectTransform == null) {
            objectTransform = transform;
        }
    }

    private void Update() {
        if (riding) {
            timePassed += Time.deltaTime;
            if (limitRideTime && timePassed >= timeToRide) {
                revertParentage();
            } else if (limitRideDistance) {
                Vector3 dif = rideStartPos - objectTransform.position;
                // Measured in world space from the ride start: with distanceToRide 3, (2, 2, 0)
                // away is 2.83 and continues, and (3, 0, 0) ends the ride.
                if (dif.magnitude >= distanceToRide) {
                    revertParentage();
                }
            }
        } else {
            if (rodeOnce && permitRidingAgain) {
                timePassed += Time.deltaTime;
            }
        }
    }

    private void OnTriggerEnter(Collider col) {
        if (triggerEvent == TriggerEvent.Enter) {
            // A new ride is allowed before the first ride, or where riding again is permitted
            // once waitToRideAgain has passed since the last one ended.
            if (!rodeOnce || (permitRidingAgain && timePassed >= waitToRideAgain)) {
                reparent(col.transform);
            }
        }
    }

    private void OnTriggerExit(Collider col) {
        if (triggerEvent == TriggerEvent.Exit) {
            if (!rodeOnce || (permitRidingAgain && timePassed >= waitToRideAgain)) {
                reparent(col.transform);
            }
        }
    }

    public void reparent(Transform newParent) {
        // A ride taken over by another rider keeps the parent saved before the first ride.
        if (!riding) {
            originalParent = objectTransform.parent;
        }
        objectTransform.parent = newParent;
        // Recorded after the parent changes, so these are world values at the ride start.
        rideStartPos = objectTransform.position;
        rideStartRot = objectTransform.rotation;
        timePassed = 0f;
        riding = true;
        rodeOnce = true;
    }

    public void revertParentage() {
        objectTransform.parent = originalParent;
        if (snapBack) {
            // Applied after the old parent is restored, so the world pose at the ride start comes
            // back.
            objectTransform.position = rideStartPos;
            objectTransform.rotation = rideStartRot;
        }
        // Starts the wait before another ride.
        timePassed = 0f;
        riding = false;
        rodeOnce = true;
    }
}
