/*
 * Holds multicast delegates that subclasses invoke to announce a bang, with add and remove helpers
 * for subscribers; destroying the component drops all bang subscribers.
 */
using UnityEngine;

/// <summary>
/// Base component that notifies listeners when it "bangs".
/// </summary>
public class Banger : MonoBehaviour
{
    public delegate void BangResponse();
    public delegate void DestructionResponse();

    public BangResponse bangListener;
    public DestructionResponse destructionListener;

    public void AddBangListener(BangResponse l)
    {
        bangListener += l;
    }

    public void RemoveBangListener(BangResponse l)
    {
        bangListener -= l;
    }

    /// <summary>
    /// Virtual so subclasses can extend it; overrides should call this base.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (bangListener != null)
        {
            bangListener = null;
        }
    }
}
