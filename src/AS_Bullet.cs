using UnityEngine;

/// <summary>
/// The player's bullet. counter: enemies killed in this run of the level, read by guiScript's waves;
/// isenemyhited: an enemy has been hit and is not dead yet, which shows guiScript's enemy health panel.
/// </summary>
public class AS_Bullet : MonoBehaviour {

	public static int counter;
	public static bool isenemyhited;
}
