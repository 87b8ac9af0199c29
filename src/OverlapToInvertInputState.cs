/*
 * Sets the inversion flag of named buttons on the FunnyControls of any object entering or leaving
 * this trigger. Toggle flips each flag on entry. Assign and the while-overlapped mode write
 * inversionValueToAssign on entry. Only the while-overlapped mode writes the opposite value on
 * exit.
 */
using UnityEngine;

public class OverlapToInvertInputState : MonoBehaviour {
    public string[] controlsToInvert;
    public ActivationType activationType;
    public bool inversionValueToAssign = true;

    public enum ActivationType {
        SetStateWhileOverlappedThenSetOpposite,
        AssignStateOnOverlap,
        ToggleStateOnOverlap
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        FunnyControls controlsScript = col.gameObject.GetComponent<FunnyControls>();
        // Objects without a FunnyControls component are ignored.
        if (controlsScript) {
            foreach (string name in controlsToInvert) {
                FunnyButton button = controlsScript.getButton(name);
                if(activationType == ActivationType.ToggleStateOnOverlap) {
                    button.invertOnOff = !(button.invertOnOff);
                } else {
                    button.invertOnOff = inversionValueToAssign;
                }
            }
        }
    }

    void OnTriggerExit(Collider col) {
        FunnyControls controlsScript = col.gameObject.GetComponent<FunnyControls>();
        if (controlsScript) {
            foreach (string name in controlsToInvert) {
                FunnyButton button = controlsScript.getButton(name);
                // Toggle and assign keep their value after the object leaves.
                if (activationType == ActivationType.SetStateWhileOverlappedThenSetOpposite) {
                    button.invertOnOff = !inversionValueToAssign;
                }
            }
        }
    }
}
