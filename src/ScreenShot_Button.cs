/*
 * Draws a fixed on-screen button that saves a screenshot supersized toward 8192 pixels on the
 * longer side.
 */
using UnityEngine;

public class ScreenShot_Button : MonoBehaviour {

	public void OnGUI () {

		if( GUI.Button( new Rect( 350 , 10 , 50 ,50 ) , "S" ) ) {
		 
		   SC();
		}
	}

	public void SC () {
		float screenScale = Mathf.Max (Screen.width, Screen.height);
		int factor;
		
		// A 1024-pixel long side gives 8192 / 1024 = 8.
		factor = Mathf.RoundToInt (8192 / screenScale);
		
		Application.CaptureScreenshot ("image.png",factor);
	}

}
