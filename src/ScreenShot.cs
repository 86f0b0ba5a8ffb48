/*
 * Saves one screenshot at start, supersized by the rounded ratio of 1700 to the longer screen
 * side.
 */
using UnityEngine;

public class ScreenShot : MonoBehaviour {

	public void Start () {
		float screenScale = Mathf.Max (Screen.width, Screen.height);
		int factor;
		
		factor = Mathf.RoundToInt (1700 / screenScale);
		
		Application.CaptureScreenshot ("image.png",factor);
	}

	public void Update () {

	}

}
