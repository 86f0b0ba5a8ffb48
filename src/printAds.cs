/*
 * Three coroutines drive a rewarded-ad flow and show status messages through msgObj and msgText.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class printAds : MonoBehaviour
{	[System.NonSerialized]
	public static DataSys data;
		[System.NonSerialized]
	public static GameMain mainsys;
	public GameObject gameController;
	public GameObject msgObj;
	public UILabel msgText;
	/// <summary>
	/// Finds DataSys and GameMain on gameController, then adds 10 to unkCnt with a cap of 20 (15
	/// becomes 20) and saves. It restarts GameInitialize and hides the message 1.5 seconds later.
	/// </summary>
	public virtual IEnumerator UnityAdsEnd ()
	{	data = (DataSys)gameController.GetComponent(typeof(DataSys)) as DataSys;
		mainsys = (GameMain)gameController.GetComponent(typeof(GameMain)) as GameMain;
		data.unkCnt += 10;
		if (data.unkCnt > 20) {
			data.unkCnt = 20;
		}
		data.DataSave();
		print("インセンティブ付与完了");
		msgObj.SetActive(true);
		msgText.text = "得到了便便";
		StartCoroutine_Auto(mainsys.GameInitialize());
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(1);
		msgObj.SetActive(false);
	}
	public virtual IEnumerator UnityAdsMiss ()
	{	msgObj.SetActive(true);
		msgText.text = "广告中途取消了，\n无法获得便便啦。";
		yield return new WaitForSeconds(2);
		msgObj.SetActive(false);
		print("インセンティブ付与されませんでした");
	}
	/// <summary>
	/// A true result from the AdsManager's Show triggers a two-second message and a call to Init.
	/// </summary>
	public virtual IEnumerator UnityAds_Click ()
	{	AdsManager script;
		print("広告表示");
		script = (AdsManager)gameObject.GetComponent(typeof(AdsManager));
		if (script.Show()) {
			msgObj.SetActive(true);
			msgText.text = "目前无法播放，请稍后重试";
				script.Init();
			yield return new WaitForSeconds(2);
			msgObj.SetActive(false);
		}
	}
	public virtual void Main ()
	{
	}
}
