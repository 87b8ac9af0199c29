using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class PersistAfterLevelUnload : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(gameObject);
	}
}
