using UnityEngine;

/// <summary>
/// Forwards IBoolSignal calls to the IBoolSignal component on linkedObject, which is found once at
/// start.
/// </summary>
public class BoolSignalLinker : MonoBehaviour, IBoolSignal {
    public GameObject linkedObject;
    public IBoolSignal signal;

	// Use this for initialization
	void Start () {
        signal = linkedObject.GetComponent<IBoolSignal> ();
	}

	// Update is called once per frame
	void Update () {

	}

    public bool getBoolSignal() {
        return signal.getBoolSignal();
    }

    public void resetBoolSignal() {
        signal.resetBoolSignal();
    }
}
