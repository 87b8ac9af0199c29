/*
 * Gradually raises the Buoyancy component's density once the object has stayed in liquid longer
 * than delay, clamped between minDensity and maxDensity; leaving liquid restarts the timer.
 */
using UnityEngine;

public class Sinker : MonoBehaviour
{
    public Buoyancy buoyancy;

    float timeInWater;
    public float densityDeltaRate = 5;
    public float minDensity = 100;
    public float maxDensity = 2000;
    public float delay = 20;
    
    // Start is called before the first frame update
    void Start()
    {
        if (buoyancy == null)
        {
            buoyancy = GetComponent<Buoyancy>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (buoyancy.inLiquid)
        {
            timeInWater += Time.deltaTime;
            if (timeInWater > delay)
            {
                // Example: rate 5 adds 5 density per second, so going from 1000 to 2000 takes 200
                // s after the delay.
                buoyancy.density = Mathf.Clamp(
                    buoyancy.density + (densityDeltaRate * Time.deltaTime),
                    minDensity,
                    maxDensity
                );
            }
        }
        else
        {
            timeInWater = 0;
        }
    }
}
