using UnityEngine;

/// <summary>
/// A component for tying one stat to another.
/// </summary>
public class StatLink : MonoBehaviour
{
    /**
     * I wonder if this logic can make such an infinite loop
     * StatA.value <-> StatB.value
     */
    public StatCollection stats;
    public string focusedStatId = "";
    public string linkedStatId = "";

    public float incRatio = 1f;
    public float decRatio = 1f;

    private bool didInit = false;
    private int lastUpdate = 0; // the last frame where an update occurred
    private int recentUpdates = 0; // how many updates have happened in the current frame

    // Use this for initialization
    void Start()
    {
        // we have to watch out for this potentially updating before our Start method is called
        if (!didInit)
        {
            var stat = stats.getStatObject(focusedStatId);
            stat.listener += onStatUpdate;
            didInit = true;
        }
    }

    void onStatUpdate(float newVal, float oldVal, ClampedFloatStat stat)
    {
        // More than 1000 updates in one rendered frame are taken as a feedback loop between linked
        // stats, and further propagation stops for that frame.
        if (Time.renderedFrameCount == lastUpdate)
        {
            recentUpdates++;
            if (recentUpdates > 1000)
            {
                Debug.LogWarning("Warning: you might've made an infinite loop.");
                return;
            }
        } else
        {
            //we're on a new frame, reset the counter
            recentUpdates = 0;
        }
        // Set before forwarding, so a call back into this listener counts as the same frame.
        lastUpdate = Time.renderedFrameCount;

        // Only the change is forwarded, with decRatio for drops and incRatio for rises; an equal
        // value forwards nothing. A drop from 10 to 7 with decRatio 2 lowers the linked stat by 6.
        if (oldVal > newVal)
        {
            // This write can call back into linked listeners within the same call.
            stats.getStatObject(linkedStatId).value += (newVal - oldVal) * decRatio;
        } else if (oldVal < newVal)
        {
            stats.getStatObject(linkedStatId).value += (newVal - oldVal) * incRatio;
        }
    }
}
