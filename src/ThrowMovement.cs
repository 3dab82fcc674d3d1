/*
 * Moves the object along its own up direction at SWORD_SPEED per second. stop disables the
 * component and marks it stopped, and move reverses both.
 */
using UnityEngine;

public class ThrowMovement : MonoBehaviour {
    bool isStopped = false;

    // Update is called once per frame
    void Update() {
        transform.position += transform.up * Statics.SWORD_SPEED * Time.deltaTime;
    }

    public void stop() {
        this.isStopped = true;
        this.enabled = false;
    }

    public void move() {
        this.isStopped = false;
        this.enabled = true;
    }

    public bool getIsStopped() {
        return this.isStopped;
    }
}
