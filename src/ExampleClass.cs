/*
 * Moves the object forward at 3 units per second and turns it around when a 3-unit ray ahead hits
 * a collider named "bond".
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {

    Ray ray;
    RaycastHit hit;

    void Update() {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, fwd, Color.red);
        transform.Translate(0, 0, 3 * Time.deltaTime);
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        // Subtracting (0,-1,0) raises the ray's start by one unit.
        if (Physics.Raycast(transform.position - new Vector3(0, -1, 0), forward, out hit, 3)) {
            if (hit.collider.name == "bond") {
                // Turns the heading around, e.g. a yaw of 90 becomes -90.
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y - 180, transform.localEulerAngles.z);
            }
            Debug.DrawLine(transform.position - new Vector3(0, -1, 0), hit.point, Color.red);
        }
    }
}
