/*
 * Quits the application as soon as any collider enters or stays in this trigger.
 */
using UnityEngine;

public class OverlapToQuit : MonoBehaviour {

    void OnTriggerEnter(Collider col) {
        Application.Quit();
    }

    void OnTriggerStay(Collider col) {
        Application.Quit();
    }
}
