/*
 * Writes a mode into GameManager.instance.mode when this component is enabled or disabled. Each
 * write happens only if its apply flag is set.
 */
using UnityEngine;

public class SetInteractionModeOnActivate : MonoBehaviour {
    public GameManager.InteractionMode activatedMode;
    public bool applyActivationMode = false;
    public GameManager.InteractionMode deactivatedMode;
    public bool applyDeactivationMode = false;

	// Use this for initialization
	void Start () {
	
	}

    void Awake() {
    }

    /// <summary>
    /// Runs on first activation too, before Start.
    /// </summary>
    void OnEnable() {
        if (applyActivationMode) {
            GameManager.instance.mode = activatedMode;
        }
    }

    void OnDisable() {
        if (applyDeactivationMode) {
            GameManager.instance.mode = deactivatedMode;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
