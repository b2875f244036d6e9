using UnityEngine;

/// <summary>
/// On each enemy: once GameGUI sends StartMove, it walks to its destination and stops there.
/// </summary>
public class iMove : MonoBehaviour {

	public Transform destination;
	public float speed = 2;
	bool moving;

	public void StartMove () {
		moving = true;
	}

	void Update () {
		if (!moving) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, destination.position, speed * Time.deltaTime);
		moving = transform.position != destination.position;
	}
}
