using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A component that gives a list of GameObjects, such as all it found.
/// </summary>
public interface IGameObjectListSignal
{
    List<GameObject> getGameObjectListSignal();
    void resetGameObjectListSignal();
}
