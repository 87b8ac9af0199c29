/// <summary>
/// One input button of FunnyControls; invertOnOff makes it read the opposite of its input.
/// </summary>
[System.Serializable]
public class FunnyButton
{
    public string name;
    public bool isPressed;
    public bool invertOnOff;
}
