/*
 * Turns a one-finger drag on the object named TouchPanel into camera yaw and pitch, with the pitch
 * limits picked by the loaded scene's index.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {

	public Camera cam;
	private Quaternion rotate;
	private float rotationY;
	private float rotationX;

	void Start(){
		// The component disables itself at start, so Update does nothing until other code enables
		// it.
		GetComponent<TouchInput> ().enabled = false;
	}

	void Update() {
		if (this.name == "TouchPanel") {
			if (Input.touchCount == 1) {
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Moved) {
					// Each pixel of drag adds 0.7 degrees, so a 100-pixel swipe turns 70 degrees.
					rotationX += touch.deltaPosition.x * 0.7f;
					rotationY += touch.deltaPosition.y * 0.7f;
						// Scene indices not listed here leave pitch unclamped.
						if (Application.loadedLevel.Equals (6) || Application.loadedLevel.Equals (8) 
							|| Application.loadedLevel.Equals (9) || Application.loadedLevel.Equals (10)
							|| Application.loadedLevel.Equals (11)||Application.loadedLevel.Equals(4)) {
							rotationY = Mathf.Clamp (rotationY, -10.5f, 65.0f);
						}
						if (Application.loadedLevel.Equals (2) || Application.loadedLevel.Equals (5)||Application.loadedLevel.Equals(7)) {
							rotationY = Mathf.Clamp (rotationY, -15.0f, 65f);
						}
						if (Application.loadedLevel.Equals (3)) {
							rotationY = Mathf.Clamp (rotationY, -20f, 65f);	
						}
					// Pitch is negated because a positive X Euler angle tilts a Unity camera down.
					cam.transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
				}
			}
		}
	}
}
