using UnityEngine;

/// <summary>
/// Floats its Rigidbody while it touches a trigger on the Water layer. Water is 1000 kg/m3, so a
/// lower density rises and a higher one sinks.
/// </summary>
public class Buoyancy : MonoBehaviour
{
    const int waterLayer = 4;
    const float waterDensity = 1000;

    public bool inLiquid;
    public float density = 500;

    private Rigidbody body;

    // Use this for initialization
    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (inLiquid)
        {
            body.AddForce(Physics.gravity * (-waterDensity / density), ForceMode.Acceleration);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.layer == waterLayer)
        {
            inLiquid = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.layer == waterLayer)
        {
            inLiquid = false;
        }
    }
}
