/*
 * Snaps a ScrollRect to evenly spaced normalized positions, one per screen. Start builds the
 * points, and DragEnd, NextItem and PreviousItem pick a target. Update then eases the scroll
 * toward that target each frame until it settles, while OnDrag cancels the easing so a user drag
 * is not fought. Update also derives the current page index, scales the page items around it and
 * swaps in unlocked sprites from saved flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap : MonoBehaviour {

	[Tooltip("how many screens or pages are there within the content (steps)")]
	public int screens = 1; 
	[Tooltip("Snap vertically")]
	public bool snapInV = true;
	[Tooltip("Snap horizontally")]
	public bool snapInH = true;
	public bool enableScaling = true;
	[Tooltip("Scroll speed")]
	public float scrollSpeed = 2;
	/// <summary>
	/// Speed multiplier for the horizontal ease only; wrap-around moves set it to 5 and reaching
	/// the target puts it back to 1.
	/// </summary>
	float scrollSpeedLst = 1;
	public int index = 1;

	float stepSize;
	float[] points;
	ScrollRect scroll;
	bool LerpH;
	float targetH;
	bool LerpV;
	float targetV;
	public RectTransform[] items;
	public Sprite[] itemsUnlocked;
	Image img;
	public GameObject[] slideItems;
	public GameObject[] slideLocked;
	public GameObject[] levels;
	public AudioClip btnClickSound;

	/// <summary>
	/// Static copy of index, written at the top of Update before index is recomputed, so it holds
	/// the value from the previous frame.
	/// </summary>
	public static int chkIndex;

	void Start ()
	{
		scroll = gameObject.GetComponent<ScrollRect> ();
		// Inertia is off so that, after release, only the eased snap moves the content.
		scroll.inertia = false;

		if (screens > 0) {
			points = new float[screens];
			// One screen takes a step of 1, so its only point is 0.
			// Example: 4 screens give stepSize 1/3 and points 0, 0.333, 0.667, 1.
			stepSize = 1.0f / Mathf.Max (screens - 1, 1);

			for (int i = 0; i < screens; i++) {
				points [i] = i * stepSize;
			}
		}
		else {
			points = new float[1];
			points [0] = 0;
		}
		if (enableScaling) {
			DragEnd ();
		}
	}

	void Update ()
	{
		chkIndex = index;
		print (""+chkIndex);
		if (LerpH) {
			// The blend factor stays the same for every frame of a move, so each frame covers the
			// same share of the remaining gap; a wrap-around with multiplier 5 closes it faster.
			scroll.horizontalNormalizedPosition = Mathf.Lerp(scroll.horizontalNormalizedPosition, targetH, scrollSpeed * scrollSpeedLst * scroll.elasticity);
			if (Mathf.Approximately(scroll.horizontalNormalizedPosition, targetH)) {
				LerpH = false;
				scrollSpeedLst = 1;
			}
		}
		if (LerpV) {
			scroll.verticalNormalizedPosition = Mathf.Lerp(scroll.verticalNormalizedPosition, targetV, scrollSpeed * scroll.elasticity);
			if (Mathf.Approximately(scroll.verticalNormalizedPosition, targetV)) {
				LerpV = false;
			}
		}
		                                                  
		if (enableScaling) {
			for (int i = 0; i < items.Length; i++) {
				if (i == index) {
					// The page at index eases to full size and every other page to half size,
					// covering 30 percent of the gap per frame.
					items [i].localScale = Vector3.Lerp (items [i].localScale, new Vector3 (1.0f, 1.0f, 1.0f), 0.3f);
				}
				else {
					items [i].localScale = Vector3.Lerp (items [i].localScale, new Vector3 (0.5f, 0.5f, 0.5f), 0.3f);
				}
			}
		}

		// The page index comes from the horizontal position only: the nearest point divided by
		// stepSize, rounded up, so a single screen always gives 0.
		index = Mathf.CeilToInt (points [FindNearest (scroll.horizontalNormalizedPosition, points)] / stepSize);

		//For changing the live screen level locks when active
		if (PlayerPrefs.GetInt ("Mission2ActivationStatus") == 1) {
			// Each saved mission flag equal to 1 swaps in an unlocked sprite: items 1 to 3 take
			// itemsUnlocked 0 to 2, so at least four items and three sprites are needed.
			items[1].GetComponent<Image>().sprite = itemsUnlocked[0];
		}
		if (PlayerPrefs.GetInt ("Mission3ActivationStatus") == 1) {
			items[2].GetComponent<Image>().sprite = itemsUnlocked[1];
		}
		if (PlayerPrefs.GetInt ("Mission4ActivationStatus") == 1) {
			items[3].GetComponent<Image>().sprite = itemsUnlocked[2];
		}
	}
					
	public void DragEnd ()
	{
		if (scroll && snapInH) {
			targetH = points [FindNearest (scroll.horizontalNormalizedPosition, points)];
			LerpH = true;
		}
		
		if (scroll && snapInV) {
			targetV = points [FindNearest (scroll.verticalNormalizedPosition, points)];
			LerpV = true;
		}
	}

	public void NextItem(){
		// Steps from the last target, not from the current position; with 4 screens a target of
		// 0.333 becomes about 0.667.
		targetH += stepSize;
		scrollSpeedLst = 1;
		if (targetH > 1) { // Switch to the first item when the target reaches the maximum.
			targetH = 0;
				scrollSpeedLst = 5;}

		LerpH = true;

		if (PlayerPrefs.GetInt ("soundstatus") == 1) {
			GetComponent<AudioSource>().PlayOneShot(btnClickSound,2f); }
	}

	public void PreviousItem(){
		targetH -= stepSize;
		scrollSpeedLst = 1;
		if (targetH < 0) { // Switch to the last item when the target reaches the minimum.
			targetH = 1;
			scrollSpeedLst = 5;}
		
		LerpH = true;

		if (PlayerPrefs.GetInt ("soundstatus") == 1) {
			GetComponent<AudioSource>().PlayOneShot(btnClickSound,2f); }
	}

	public void OnDrag ()
	{
		LerpH = false;
		LerpV = false;
	}

	int FindNearest (float f, float[] array)
	{
		float distance = Mathf.Infinity;
		int output = 0;
		for (int index = 0; index < array.Length; index++) {
			// Strict less-than keeps the first of two equally close points, and an empty array
			// returns 0.
			if (Mathf.Abs (array [index] - f) < distance) {
				distance = Mathf.Abs (array [index] - f);
				output = index;
			}
		}
		return output;
	}
}
