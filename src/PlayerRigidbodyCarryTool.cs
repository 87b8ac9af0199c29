/*
 * Lets the player grab a Rigidbody with the left mouse button and throw it with E. A click
 * raycasts from the camera up to grabDistance; on a rigidbody hit it moves phys_dragger to the
 * body's pose and starts DragObject. On every physics step the coroutine pushes the body toward
 * phys_dragger while the button is held. It ends with a throw or a release, and either way
 * restores the body's drag and gravity.
 */
using UnityEngine;
using System.Collections;

public class PlayerRigidbodyCarryTool : MonoBehaviour {
    public Transform player_camera;
    public Transform phys_dragger;
    public float throwForce = 5f;
    public float grabDistance = 5f;

    /// <summary>
    /// Drag used during a carry, which damps the pushes so the body settles at the dragger.
    /// </summary>
    private float temp_drag = 5f;
    private float temp_drag_ang = 5f;
    private bool throwPressed;

	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit;
            if (Physics.Raycast(player_camera.position, player_camera.forward, out hit, grabDistance)) {
                if (hit.rigidbody) {
                    // The dragger starts at the body, so there is no jump at first.
                    phys_dragger.transform.position = hit.rigidbody.position;
                    phys_dragger.transform.rotation = hit.rigidbody.rotation;
                    StartCoroutine(DragObject(hit.rigidbody));
                }
            }
        }
        // A press in a frame with no physics step is kept for the next one.
        if (Input.GetKeyDown(KeyCode.E)) {
            throwPressed = true;
        }
    }

    IEnumerator DragObject(Rigidbody r) {
        float oldDrag = r.drag;
        float oldAngularDrag = r.angularDrag;
        r.drag = temp_drag;
        r.angularDrag = temp_drag_ang;
        r.useGravity = false;
        // Clears any E press from before the grab, including one left from a previous throw.
        throwPressed = false;
        while (Input.GetMouseButton(0)) {
            Vector3 vel = (phys_dragger.position - r.position).normalized;
            // The push is capped at 1: 3 units away adds a velocity of 1 toward the dragger, and
            // 0.4 units away adds 0.4.
            float d = Mathf.Min(Vector3.Distance(r.transform.position, phys_dragger.position), 1f);
            r.AddForce(vel * d, ForceMode.VelocityChange);

            if (Input.GetKeyDown(KeyCode.E) || throwPressed) {
                // Impulse adds throwForce divided by mass to the velocity along the camera's view.
                r.AddForce(player_camera.transform.forward * throwForce, ForceMode.Impulse);

                r.drag = oldDrag;
                r.angularDrag = oldAngularDrag;
                r.useGravity = true;

                yield break;
            }

            yield return new WaitForFixedUpdate();
        }
        r.angularDrag = oldAngularDrag;
        r.drag = oldDrag;
        r.useGravity = true;
    }
}
