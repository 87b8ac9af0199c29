using UnityEngine;

/// <summary>
/// Set of strings, queried via two methods:
/// 
/// getNext - next string will go through the set, order is defined by you
///     if you want a shuffled order, use Shuffle (shuffleOnAwake set to true by default)
/// getRandomString - picks any string on the set at random
/// </summary>
public class StringSet : MonoBehaviour
{
    private int curIndex;
    public string[] strings;
    public bool shuffledAtLeastOnce = false;
    public bool shuffleOnAwake = true;
    public bool ranOut = false;
    public string uuid = "NAME ME (uniquely)";

    void Awake()
    {
        // Skips the shuffle when one was already recorded, such as in serialized data.
        if (shuffleOnAwake && !shuffledAtLeastOnce)
        {
            ChanceUtils.Shuffle(strings);
        }
    }

    /**
     * Shuffle the order of the entries, setting to next will start from the top
     */
    public void Shuffle()
    {
        ChanceUtils.Shuffle(strings);
        shuffledAtLeastOnce = true;
    }

    public string getRandomString()
    {
        // Throws on an empty array.
        return strings[Random.Range(0, strings.Length)];
    }

    /**
     * Get the next string in the list. At the end of the list, this method wraps around.
     */
    public string getNext()
    {
        var ret = strings[curIndex];

        // Wraps to the start; ranOut stays true for good after the first full pass. Shuffling does
        // not reset the position.
        curIndex++;
        if (curIndex >= strings.Length)
        {
            curIndex = 0;
            ranOut = true;
        }

        return ret;
    }
}
