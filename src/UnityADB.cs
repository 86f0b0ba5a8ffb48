/*
 * Initializes Unity Ads with a game ID chosen by platform when ads are supported, and logs a
 * message otherwise.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityADB : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	    if (Advertisement.isSupported)
        {
            Advertisement.allowPrecache = true;
       
            if(SystemInfo.operatingSystem.Contains("Android"))
                Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);
            else
                Advertisement.Initialize("YOUR_OTHER_GAME_ID", false);
        }
        else
        {
            Debug.Log("このプラットフォームはUnity Adsはサポートされていません");
        }
	}
	
	// Update is called once per frame
	public void Update () {
		// Checked every frame: the default placement is shown whenever ready, and the message
		// below prints every frame regardless.
		if(Advertisement.isReady(string.Empty))
        {
				Advertisement.Show(string.Empty, null);
        }
		print("現在動画準備中");
	}
}
