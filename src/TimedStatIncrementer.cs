using UnityEngine;

public class TimedStatIncrementer : MonoBehaviour
{
    public StatCollection stats;
    public string statToIncrement;
    public float rate = 1;

    private ClampedFloatStat stat;

    // Use this for initialization
    void Start()
    {
        stat = stats.getStatObject(statToIncrement);
    }

    // Update is called once per frame
    void Update()
    {
        // Grows by rate per second, so a rate of 1 adds 1 each second, within whatever clamping
        // ClampedFloatStat applies.
        stat.value += Time.deltaTime * rate;
    }
}
