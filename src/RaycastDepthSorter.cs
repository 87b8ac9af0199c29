/*
 * Orders RaycastHit values by distance, nearest first, for non-generic sorting.
 */
using UnityEngine;
using System.Collections;

class RaycastDepthSorter : IComparer {
    public int Compare(object x, object y) {
        RaycastHit first = (RaycastHit)x;
        RaycastHit second = (RaycastHit)y;
        return first.distance.CompareTo(second.distance);
    }
}
