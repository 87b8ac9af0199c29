using UnityEngine;

/// <summary>
/// A component that gives one GameObject, such as the one it found.
/// </summary>
public interface IGameObjectSignal
{
    GameObject getGameObjectSignal();
    void resetGameObjectSignal();
}
