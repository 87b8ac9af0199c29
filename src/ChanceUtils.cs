using UnityEngine;
using System.Collections.Generic;

public class ChanceUtils
{
    /// <summary>
    /// Shuffles in place (Fisher-Yates); works on arrays and lists.
    /// </summary>
    public static void Shuffle<T>(IList<T> items)
    {
        for (int i = items.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T swap = items[i];
            items[i] = items[j];
            items[j] = swap;
        }
    }
}
