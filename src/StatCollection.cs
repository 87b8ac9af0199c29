using UnityEngine;

/// <summary>
/// Holds an object's stats, found by id.
/// </summary>
public class StatCollection : MonoBehaviour
{
    public ClampedFloatStat[] stats;

    public ClampedFloatStat getStatObject(string id)
    {
        foreach (ClampedFloatStat stat in stats)
        {
            if (stat.id == id)
            {
                return stat;
            }
        }
        Debug.LogWarning("No stat with id " + id + " on " + name);
        return null;
    }
}
