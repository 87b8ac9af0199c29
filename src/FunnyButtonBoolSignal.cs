using UnityEngine;
using UnityEngine.UI;

public class FunnyButtonBoolSignal : MonoBehaviour, IBoolSignal
{
    public FunnyControls controls;
    public bool isPressed;
    public string buttonName = string.Empty;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Reads the pressed state from the named button on the shared controls object each frame.
        isPressed = controls.getButton(buttonName).isPressed;
    }

    /// <summary>
    /// Returns the value cached in Update.
    /// </summary>
    public bool getBoolSignal()
    {
        return isPressed; 
    }

    public void resetBoolSignal()
    {
        //blank
    }
}
