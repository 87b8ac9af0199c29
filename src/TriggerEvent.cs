/// <summary>
/// Which overlap event a component reacts to.
/// </summary>
public enum TriggerEvent
{
    Enter,
    Stay,
    Exit
}
