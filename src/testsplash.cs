using UnityEngine;

public class testsplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the scene by name, so a scene called live_menu has to be in the build settings.
		Application.LoadLevel ("live_menu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
