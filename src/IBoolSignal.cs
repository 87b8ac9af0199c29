/// <summary>
/// A component that gives a bool, such as a trigger for a Gun.
/// </summary>
public interface IBoolSignal
{
    bool getBoolSignal();
    void resetBoolSignal();
}
