/*
 * Runs the island map and the event scenes it leads to. Each map button stores a location index in
 * data.count and fills the map window's title and text; some texts change once data.storyFlg
 * passes 700. btnMapOK_Click closes the map and starts Ivent_Click, which moves the UI to the
 * event camera and windows and loads the script picked by data.count. MapBack and
 * btnIventBack_Click go home by restoring the saved home text, message index and wait state, then
 * restarting StartMain. rockFlg acts as a shared lock: guarded handlers return early while it is
 * set, and each transition holds it across its 0.41-second wait.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour {

	public virtual void btnMap9_Click () {
		//マップで電力施設をクリック
		if (rockFlg) {
			return;
		}

		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		// Ivent_Click reads this index later to pick the script; 7 loads Document/MsgHoden.
		data.count = 7; //カウント数変える
		Lbl_MapTitle.text = "包电";
		Lbl_MapDoc.text = "一手承担岛上的发电的\n" +
						  "包括性电源电力开发机构\n" +
						  "天那津岛支部。电力研究所。";
		objMapWindow.SetActive (true);
	}

	public virtual void btnMap10_Click () {
		//遺跡船

		if (rockFlg) {
			return;
		}
		
		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		data.count = 8;
		// The test is strict, so a storyFlg of exactly 700 still shows the abandoned-ship text.
		if (data.storyFlg > 700) {
			Lbl_MapTitle.text = "遗迹船";
			Lbl_MapDoc.text = "承担岛上主要电源的船型遗迹。\n" +
						  "由岛民管理。";
		} else {
			Lbl_MapTitle.text = "遗迹船";
			Lbl_MapDoc.text = "被抛弃的船型遗迹。\n" +
						  "风化过于严重，\n" +
						  "接近很危险。";
		}
		objMapWindow.SetActive (true);
	}

	public virtual void btnMap11_Click () {
		//闘技場

		if (rockFlg) {
			return;
		}

		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		data.count = 9;
		Lbl_MapTitle.text = "斗技场";
		Lbl_MapDoc.text = "受岛民欢迎的观光设施。\n" +
						  "举行着热烈的龙战！\n" +
						  "初学者也可以报名参加！";
		objMapWindow.SetActive (true);
	}

	public virtual void btnMap12_Click () {
		//天那津古跡

		if (rockFlg) {
			return;
		}

		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		data.count = 10;
		if (data.storyFlg > 700) {
			Lbl_MapTitle.text = "天那津大遗迹";
			Lbl_MapDoc.text = "天那津岛的观光胜地。\n" +
			                  "崩塌后也仍然十分热闹。";
		} else {
			Lbl_MapTitle.text = "天那津大遗迹";
			Lbl_MapDoc.text = "天那津岛的观光胜地。\n" +
				              "瑞泷国最古老、最大的遗迹。";
		}
		objMapWindow.SetActive (true);
	}

	public virtual void btnMapChancel_Click () {
		//戻る 地図が出てる状態

		if (rockFlg) {
			return;
		}

		SoundEffect = Resources.Load ("Sound/A_Cancel", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		// Only hides the window; data.count keeps the index from the last location clicked.
		objMapWindow.SetActive (false);
	}

	public virtual IEnumerator btnMapOK_Click () {
		//MapWindowを閉じる

		if (rockFlg) {
			yield break;
		}
		// Taken before the wait so that clicks during the transition are ignored.
		rockFlg = true;

		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));

		MaskInOut ();
		// The cameras and window change only after this 0.41-second wait.
		yield return new WaitForSeconds (0.41f);
		StartCoroutine (FadeOut (2.5f));
		//画面明るくする

		objMapWindow.SetActive (false);
		objMapCamera.SetActive (false);
		objMapCamera2.SetActive (false);
		// This must be cleared before Ivent_Click runs. With data.count 11, Ivent_Click hands off
		// to btnIventBack_Click, which exits at once while rockFlg is set.
		rockFlg = false;

		StartCoroutine (Ivent_Click ()); //MsgWindowの生成
	}

	public virtual void btnMapBack_Click () {
		if (rockFlg) {
			return;
		}
		// The guard lives here because MapBack itself takes the lock without checking it.
		StartCoroutine (MapBack ());
	}

	public virtual IEnumerator MapBack () {
		//MapをHomeに戻る

		rockFlg = true;
		
		SoundEffect = Resources.Load ("Sound/A_Cancel", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		MaskInOut ();
		yield return new WaitForSeconds (0.41f);
		// The lock is released right after the wait, before the home screen is rebuilt.
		rockFlg = false;
		objRootCamera.SetActive (true);
		objMapCamera.SetActive (false);
		objMapCamera2.SetActive (false);
		SoundEffect = Resources.Load ("Sound/door", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));
		// Puts back the home dialogue, its message index and its wait state, so StartMain resumes
		// where the home scene left off.
		setText = orignalText;
		messageCount = mainMsgCnt;
		iventWait = mainIventWait;
		mainSceneflg = false;
		// Mode and selection are reset to 0 before StartMain runs.
		data.setMode = 0;
		data.setNumber = 0;
		StartCoroutine (StartMain ());
	}

	public virtual IEnumerator Ivent_Click () {
		TextAsset readText = null;

		// Index 11 loads no script and goes straight back home.
		if (data.count == 11) {
			StartCoroutine (btnIventBack_Click ());
			yield break;
		}

		rockFlg = true;

		// The previous event background is destroyed first, so only one eventBG instance exists at
		// a time.
		if (eventBG) {
			Destroy (eventBG);
		}

		eventBG = Instantiate (Resources.Load ("BG/null", typeof(GameObject)))
			as GameObject;

		objBattleCamera.SetActive (false);
		yield return new WaitForSeconds (0.41f);

		storyStopflg = false;

		// Opened from the map (setMode 5), the home line and wait state are saved before they are
		// reset below, unless a system message holds the text, so the way back home resumes the
		// home dialogue. After a battle, messageCount is the event's, and the map's save stays.
		if (systemTextFlg == 0 && data.setMode == 5) {
			mainMsgCnt = messageCount;
			mainIventWait = iventWait;
		}

		systemTextFlg = 0;
		messageCount = 0;
		iventWait = false;

		msgType = msgTypeIvent;

		// Points the shared window and label fields at the event UI, so the common message code
		// draws into the event scene.
		objMsgWindow = objIventMsgWindow;
		objResWindow = objIventResWindow;

		objRootCamera.SetActive (false);
		objIventCamera.SetActive (true);
		// A scale of 0.001 shrinks the window to near-invisible size rather than deactivating it.
		objIventMsgWindow.transform.localScale = new Vector3 (0.001f, 0.001f, 0.001f);

		Lbl_Res1 = Lbl_IventRes1;
		Lbl_Res2 = Lbl_IventRes2;
		Lbl_Res3 = Lbl_IventRes3;

		objResWindow.transform.localScale = new Vector3 (0.001f, 0.001f, 0.001f);
		((Collider)(objMsgWindow.GetComponentInChildren (typeof(Collider))))
			.enabled = true;
		((UISprite)(objMsgWindow.GetComponentInChildren (typeof(UISprite))))
			.enabled = true;
		msgType.clearText ();

		// Because setMode is now 6, the save step above matches only when the event is entered
		// from the map in mode 5.
		data.setMode = 6;
		objOperetionWindow.transform.localScale =
			new Vector3 (0.001f, 0.001f, 0.001f);

		btnSoundEffects ();

		// Each index from 0 to 10 maps to one script. For example, btnMap11_Click sets 9, which
		// loads Document/Arena.
		switch (data.count) {
		case 0:
			readText = Instantiate (Resources.Load
								("Document/IventMsg", typeof (TextAsset)))
								as TextAsset;
			break;
		case 1:
			readText = Instantiate (Resources.Load
								("Document/MsgMinato", typeof (TextAsset)))
								as TextAsset;
			break;
		case 2:
			readText = Instantiate (Resources.Load
								("Document/MsgLighthouse", typeof (TextAsset)))
								as TextAsset;
			break;
		case 3:
			readText = Instantiate (Resources.Load 
								("Document/MsgClinic", typeof (TextAsset)))
								as TextAsset;
			break;
		case 4:
			readText = Instantiate (Resources.Load 
									("Document/MsgLibrary", typeof (TextAsset)))
									as TextAsset;
			break;
		case 5:
			readText = Instantiate (Resources.Load 
									("Document/MsgWindGeneration", typeof (TextAsset)))
									as TextAsset;
			break;
		case 6:
			readText = Instantiate (Resources.Load 
									("Document/MsgCave", typeof (TextAsset)))
									as TextAsset;
			break;
		case 7:
			readText = Instantiate (Resources.Load 
									("Document/MsgHoden", typeof (TextAsset)))
									as TextAsset;
			break;
		case 8:
			readText = Instantiate (Resources.Load 
									("Document/RuinsShip", typeof (TextAsset)))
									as TextAsset;
			break;
		case 9:
			readText = Instantiate (Resources.Load 
									("Document/Arena", typeof (TextAsset)))
									as TextAsset;
			break;
		case 10:
			readText = Instantiate (Resources.Load 
									("Document/MsgLast", typeof (TextAsset)))
									as TextAsset;
			break;
		}
		// The script is split at every semicolon; "A;B;" gives three entries, the last one empty.
		setText = readText.text.Split (";"[0]);
		// The lock is released only once the script is in setText.
		rockFlg = false;
	}

	public virtual IEnumerator btnIventBack_Click () {
		if (rockFlg) {
			yield break;
		}

		SoundEffect = Resources.Load ("Sound/A_OK", typeof(AudioClip)) as AudioClip;
		StartCoroutine (PlayAudioClip (SoundEffect, null, transform.position, 1,
			false, true));

		rockFlg = true;
		MaskInOut ();
		yield return new WaitForSeconds (0.41f);
		setText = orignalText;
		messageCount = mainMsgCnt;
		iventWait = mainIventWait;
		objRootCamera.SetActive (true);
		objIventCamera.SetActive (false);
		mainSceneflg = false;
		data.setMode = 0;
		data.setNumber = 0;
		rockFlg = false;
		// Of the methods here, only this return path clears selectStopflg.
		selectStopflg = false;
		StartCoroutine (StartMain ());
	}

	public virtual void Battle_SpeedUp() {
        objBattleSpeed.SetActiveRecursively(true);
        // A timeScale of 10 makes all scaled time, including WaitForSeconds waits, run ten times
        // faster.
        Time.timeScale = 10;
    }

	public virtual void Battle_SpeedDown() {
        objBattleSpeed.SetActiveRecursively(false);
        // Sets game time back to normal speed and hides the speed indicator.
        Time.timeScale = 1;
    }

}
