/*
 * Declares touch-position and alignment enums and moves this object to the first touch, mapped
 * from pixels onto x -7.5 to 8.5 and y -4.5 to 5.5.
 */
using UnityEngine;
public enum TouchPosition{Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight};
public enum Alignment{None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot};

public class touchScript : MonoBehaviour {
	Touch touch;
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 0) {
			return;
		}
		touch = Input.GetTouch (0);
		// The screen centre maps to (0.5, 0.5).
		float x = -7.5f + 16 * touch.position.x / Screen.width;
		float y = -4.5f + 10 * touch.position.y / Screen.height;
		transform.position = new Vector3 (x, y, 0);
	}
}
