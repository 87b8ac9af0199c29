using UnityEngine;

/// <summary>
/// Toggles a target GameObject on and off on an interval.
/// 
/// If you need to activate an object on an interval,
///  consider using this!
///  
/// </summary>

public class TimedToggle : MonoBehaviour {

    public GameObject target;
    public bool isOn = false; //start enabled or not
    public bool resetOnDisable = false;
    // How long to keep the target on (in seconds)
    public float timeOn = 1;
    // How long to keep the target off (in seconds)
    public float timeOff = 1;
    float timeRemaining;

    // Use this for initialization
    void Start () {
        // Start does not set the target's active state; it only changes on the first toggle.
        if (isOn)
        {
            timeRemaining = timeOn;
        }
        else
        {
            timeRemaining = timeOff;
        }            
    }

    // Update is called once per frame
    void Update () {

        timeRemaining -= Time.deltaTime;

        // Catches up over long frames; if both times are zero this loop never ends.
        while(timeRemaining <= 0f)
        {
            // toggle!
            isOn = !isOn;

            if (isOn)
            {
                // Adding keeps the overshoot so the cycle timing does not drift.
                timeRemaining += timeOn;
            }
            else
            {
                timeRemaining += timeOff;
            }

            target.SetActive(isOn);
        }
    }

    void OnDisable()
    {
        if (resetOnDisable)
        {
            isOn = false;
            // A zero remaining time makes the next Update toggle right away, so after re-enabling
            // the target turns on in the first frame.
            timeRemaining = 0.0f;
            target.SetActive(isOn);
        }
    }
}
