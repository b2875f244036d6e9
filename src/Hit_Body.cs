using UnityEngine;

/// <summary>
/// On each enemy: counts the bullets it takes and kills it at hitsToDie.
/// </summary>
public class Hit_Body : MonoBehaviour {

	public int hitsToDie = 2;
	public int reward = 5;
	int hits;

	public void Hit () {
		hits++;
		if (hits < hitsToDie) {
			AS_Bullet.isenemyhited = true;
			return;
		}
		AS_Bullet.isenemyhited = false;
		GetComponent<MyEnemy> ().isdie = true;
		GetComponent<Collider> ().enabled = false;
		gameObject.SetActive (false);
		AS_Bullet.counter++;
		guiScript.enemiestokill++;
		PlayerPrefs.SetInt ("CurrentScore", PlayerPrefs.GetInt ("CurrentScore") + reward);
		PlayerPrefs.Save ();
		GameGUI.progress += 0.2f;
	}

	// GameGUI's later waves revive the enemy with this message.
	void ResetHits () {
		hits = 0;
		GetComponent<MyEnemy> ().isdie = false;
	}
}
