using System.Collections.Generic;
using UnityEngine;

/**
 * MVP pattern for destroying old instances of an overlapping singleton
 */
public class ThereCanBeOnlyOne : MonoBehaviour
{
    [Tooltip("Give this a unique identifier, so it knows who killed it")]
    public string uuid = "";
    public bool surviveLevelUnload = true;
    public bool destroyTheOldOne = false;

    /// <summary>
    /// Static, so the registry persists across scene loads for as long as the domain lives.
    /// </summary>
    public static Dictionary<string,ThereCanBeOnlyOne> theOnes =
        new Dictionary<string, ThereCanBeOnlyOne>();

    void Awake()
    {
        if (surviveLevelUnload)
        {
            // Called before the duplicate check; a losing duplicate is destroyed just after.
            DontDestroyOnLoad(gameObject);
        }
        // An entry whose object was destroyed, as by a scene load, counts as none.
        if (theOnes.ContainsKey(uuid) && theOnes[uuid] != null)
        {
            if (destroyTheOldOne)
            {
                Destroy(theOnes[uuid].gameObject);
                // The newcomer replaces the entry with the same uuid, and the old object is
                // destroyed.
                theOnes[uuid] = this;
            }
            else
            {
                // The newcomer loses, and its whole GameObject goes.
                Destroy(gameObject);
            }
        }
        else
        {
            theOnes[uuid] = this;
        }
    }
}
