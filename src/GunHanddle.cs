using UnityEngine;

/// <summary>
/// The sniper rifle on the player: GameGUI's fire button calls Shoot every frame it is held, and its
/// zoom buttons call Zoom.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public float fireRate = 0.25f;
	// Under 31, the bound that GameGUI.ZoomOut tests.
	public float scopeFieldOfView = 20;
	float nextFire;

	public void Shoot () {
		if (Time.time < nextFire) {
			return;
		}
		nextFire = Time.time + fireRate;
		// The bullet flies from the camera along its view; the first collider it meets takes the hit.
		Transform view = Camera.main.transform;
		RaycastHit hit;
		if (Physics.Raycast (view.position, view.forward, out hit)) {
			Hit_Body body = hit.collider.GetComponent<Hit_Body> ();
			if (body != null) {
				body.Hit ();
			}
		}
	}

	public void Zoom () {
		Camera.main.fieldOfView = Camera.main.fieldOfView > 59 ? scopeFieldOfView : 60;
	}
}
