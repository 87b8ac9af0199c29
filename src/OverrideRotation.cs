using UnityEngine;

/// <summary>
/// Swaps the target between its starting rotation and a fixed Euler rotation, following a bool
/// signal.
/// </summary>
public class OverrideRotation : MonoBehaviour {
    [Tooltip("leave blank to grab from this gameobject")]
    public GameObject boolSignalHost;
    private IBoolSignal boolSignal;

    public GameObject target;
    private Quaternion initialRotation;
    public Quaternion desired;
    public bool signal;
    public Vector3 overrideRotation = Vector3.zero;
    public bool overrideLocal = true;

	// Use this for initialization
	void Start () {
        // The starting rotation is read in the space in which Update applies it.
        initialRotation = overrideLocal ? target.transform.localRotation : target.transform.rotation;
        if (boolSignalHost == null) {
            boolSignalHost = gameObject;
        }
        boolSignal = boolSignalHost.GetComponent<IBoolSignal>();
	}
	
	// Update is called once per frame
	void Update () {
        Quaternion desiredRot = initialRotation;
        if (boolSignal.getBoolSignal()) {
            desiredRot = Quaternion.Euler(overrideRotation);
        }
        if (overrideLocal) {
            target.transform.localRotation = desiredRot;
        } else {
            target.transform.rotation = desiredRot;
        }
        // The desired and signal fields only mirror the last frame's values for inspection.
        desired = desiredRot;
        signal = boolSignal.getBoolSignal();
	}
}
