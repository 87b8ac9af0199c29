using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Collects typed characters and calls codeHandler when they spell out one of the codes.
/// </summary>
public class SecretCodeListener : MonoBehaviour {

    // the list of secret codes to listen for.
    // for example, the konami code may be "upupdowndownleftrightleftrightbaselinestart"
    public string[] codes;

    // who handles the success cases?
    public delegate void SecretCodeHandler(string code);
    public SecretCodeHandler codeHandler;

    public string stringSoFar = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        Event e = Event.current;
        // Only key-down events that carry a printable character count; arrow keys and the like
        // have a zero character.
        if (e.isKey && (e.type == EventType.keyDown) && e.character > '\0') {
            string character = e.character.ToString();

            // Characters outside this set clear the progress, since startsWith stays false.
            Regex pattern = new Regex("(\\d|\\w| )");   // single digits, word characters, or spaces
            Match match = pattern.Match(character);
            bool startsWith = false;
            if (match.Success) {
                stringSoFar += character;

                // check if this is a right answer
                foreach(string code in codes) {
                    // Only the first code that starts with the typed text is considered, so codes
                    // that share a prefix shadow later ones.
                    if (code.StartsWith(stringSoFar)) {
                        if (code == stringSoFar) {
                            if (codeHandler != null) {
                                codeHandler(code);
                            }
                        } else {
                            startsWith = true;
                        }

                        break;
                    }
                }
            }

            // A full match also clears the text, so the next code starts fresh.
            if (!startsWith) {
                stringSoFar = string.Empty;
            }
        }
    }
}
