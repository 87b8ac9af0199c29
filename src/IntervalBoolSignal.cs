using UnityEngine;
using UnityEngine.UI;

/*
 * This script is not fitting for production, and is instead meant for playing around in a prototype stage.
 */
public class IntervalBoolSignal : MonoBehaviour, IBoolSignal
{
    public bool isOn;
    public float remainingInterval = 0;

    //Intervals in seconds
    public float onIntervalMax = 1;
    public float onIntervalMin = 1;
    public float offIntervalMax = 1;
    public float offIntervalMin = 1;
    //Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        remainingInterval -= Time.deltaTime;

        // A loop, not an if: a long frame can span several intervals, and the leftover time
        // carries into the next one. With 1s intervals and a 2.5s frame, the signal toggles three
        // times and 0.5s remains.
        while (remainingInterval <= 0f)
        {
            // if the interval is up, toggle the boolval

            if (isOn)
            {
                isOn = false;
                // Adds rather than assigns, keeping the overshoot so timing does not drift. A
                // zero-length range with min and max both 0 would never exit this loop.
                remainingInterval += Random.Range(offIntervalMin, offIntervalMax);
            }
            else
            {
                isOn = true;
                remainingInterval += Random.Range(onIntervalMin, onIntervalMax);
            }
        }

    }

    public bool getBoolSignal()
    {
        return isOn;
    }

    public void resetBoolSignal()
    {
        //blank
    }
}
