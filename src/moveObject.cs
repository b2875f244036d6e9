/*
 * Attaches a behaviour whose Start and Update have empty bodies.
 */
using UnityEngine;

public class moveObject : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
