using UnityEngine;
using UnityEngine.UI;

/*
 * This script is not fitting for production, and is instead meant for playing around in a prototype stage.
 */
public class ButtonBoolSignal : MonoBehaviour, IBoolSignal
{
    public bool isPressed;
    public string buttonName = string.Empty;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the value reflects the button state as of this frame's Update;
        // callers reading it earlier in the frame see last frame's state.
        isPressed = Input.GetButton(buttonName);
    }

    public bool getBoolSignal()
    {
        return isPressed;
    }

    public void resetBoolSignal()
    {
        //blank
    }
}
