/*
 * Raises the inherited bang event when a stat enters its threshold region, at most once per
 * cooldown. The stat listener only flags a pending bang on the change that moves into the region
 * and clears it on leaving; Update delivers the flag once the cooldown has run out.
 */
using UnityEngine;

public class StatThresholdBang : Banger
{
    public StatCollection stats;
    public float threshold = 0;
    public float cooldown = 0;
    [Tooltip("Whether to fire on <= threshold (T) -- otherwise (F), fire on >= threshold")]
    public bool positiveBounds = true;
    public string focusedStatId = "";

    float cooldownRemaining = 0;

    bool didInit = false;
    bool inThreshold = false;
    bool bangIsPending = false;

    // Use this for initialization
    void Start()
    {

        if (!didInit)
        {
            var stat = stats.getStatObject(focusedStatId);
            stat.listener += onStatUpdate;
            didInit = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        cooldownRemaining -= Time.deltaTime;

        // A pending bang waits out the cooldown and is dropped if the stat leaves the region
        // first. Example: cooldown 2, re-entering 0.5 s after a bang fires 1.5 s later.
        if (bangIsPending && cooldownRemaining <= 0)
        {
            if(bangListener != null)
            {
                bangListener();
            }
            cooldownRemaining = cooldown;
            bangIsPending = false;
        }
    }
    
    void onStatUpdate(float newVal, float oldVal, ClampedFloatStat stat)
    {
        bool isInThreshold;
        if (positiveBounds)
        {
            isInThreshold = (newVal <= threshold);
        } else
        {
            isInThreshold = (newVal >= threshold);
        }

        if(isInThreshold) {
            if (!inThreshold)
            {
                //trigger bang!
                bangIsPending = true;
            }
        }
        else
        {
            bangIsPending = false;
        }

        //also set inThreshold
        inThreshold = isInThreshold;
    }
}
