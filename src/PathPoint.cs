using UnityEngine;

/// <summary>
/// A waypoint marker whose settings are read by whatever follows the path.
/// </summary>
public class PathPoint : MonoBehaviour {

    public float waitDuration;
    public bool matchRotation;
    public float stopDistance;
    public bool stopHere = true;
    public float rateModifier = 1f;

    public Vector3 getPos() {
        return transform.position;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A half-unit green cube makes the point visible in the editor.
    /// </summary>
    void OnDrawGizmos() {
        Gizmos.color = Color.green;
        Gizmos.DrawCube(transform.position, Vector3.one * 0.5f);
    }
}
