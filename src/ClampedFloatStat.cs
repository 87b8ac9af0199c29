using UnityEngine;

/// <summary>
/// A named float held within [min, max] that tells its listener of each change.
/// </summary>
[System.Serializable]
public class ClampedFloatStat
{
    public delegate void StatListener(float newVal, float oldVal, ClampedFloatStat stat);

    public string id;
    public float min;
    public float max;
    public StatListener listener;

    [SerializeField]
    private float storedValue;

    public float value
    {
        get { return storedValue; }
        set
        {
            float oldVal = storedValue;
            storedValue = Mathf.Clamp(value, min, max);
            // Only a real change is told, so a clamped value pushed further tells no one.
            if (storedValue != oldVal && listener != null)
            {
                listener(storedValue, oldVal, this);
            }
        }
    }
}
