using UnityEngine;
using UnityEngine.UI;

/*
 * This script is not fitting for production, and is instead meant for playing around in a prototype stage.
 */
public class SteadyBoolSignal : MonoBehaviour, IBoolSignal
{
    public bool signalValue = true;

    /// <summary>
    /// Always returns the inspector value; it never changes on its own.
    /// </summary>
    public bool getBoolSignal()
    {
        return signalValue;
    }

    public void resetBoolSignal()
    {
        //blank
    }
}
