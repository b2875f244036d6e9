/*
 * Shows a loading bar that empties by one hundredth each second while the stored "playerrhit"
 * preference is 1 to 10, then switches to scene index 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelLoader : MonoBehaviour {


	public Image LoadingBar;



	public void Start(){

		StartCoroutine (LevelCoroutine());


		

	}



	public  void LoadLevel(){
		
	}

	IEnumerator LevelCoroutine(){

		float loadingFill=100;
		// The fill starts at 100 and the loop runs for each value from 100 down to 10. That is 91
		// one-second passes, and the last fill shown is 0.10.
		while (loadingFill >= 10) {
			LoadingBar.fillAmount=loadingFill/100;

			// Every value from 1 to 10 takes the same one-point step. Any other stored value
			// leaves the fill unchanged for that second.
			if (PlayerPrefs.GetInt("playerrhit")==1) {

				loadingFill-=1;
			}

			else if (PlayerPrefs.GetInt("playerrhit")==2) {
				loadingFill-=1; }

			else if (PlayerPrefs.GetInt("playerrhit")==3) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==4) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==5) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==6) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==7) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==8) {
				loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==9) {
			loadingFill-=1; }
		
			else if (PlayerPrefs.GetInt("playerrhit")==10) {
			loadingFill-=1; }



			


			yield return new WaitForSeconds (1);
		}

		 Application.LoadLevel(1);

	}
	
}
