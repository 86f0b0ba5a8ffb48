using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded ad and hands how it ended to printAds on the same object (UnityAdsEnd when
/// it was watched to the end, UnityAdsMiss otherwise).
/// </summary>
public class AdsManager : MonoBehaviour
{
	public string gameId;

	public void Init(){
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId, false);
		}
	}

	/// <summary>Returns true when no ad could be shown, so the caller says it cannot play now.</summary>
	public bool Show(){
		if (!Advertisement.isReady(string.Empty)) {
			return true;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleResult;
		Advertisement.Show(string.Empty, options);
		return false;
	}

	void HandleResult(ShowResult result){
		if (result == ShowResult.Finished) {
			gameObject.SendMessage("UnityAdsEnd");
		} else {
			gameObject.SendMessage("UnityAdsMiss");
		}
	}
}
