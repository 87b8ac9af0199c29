using UnityEngine;

/// <summary>
/// Reads its named input buttons each frame, each of which may be inverted.
/// </summary>
public class FunnyControls : MonoBehaviour
{
    public FunnyButton[] buttons;

    // Update is called once per frame
    void Update()
    {
        foreach (FunnyButton button in buttons)
        {
            button.isPressed = Input.GetButton(button.name) != button.invertOnOff;
        }
    }

    public FunnyButton getButton(string name)
    {
        foreach (FunnyButton button in buttons)
        {
            if (button.name == name)
            {
                return button;
            }
        }
        return null;
    }
}
