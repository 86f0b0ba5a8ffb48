/*
 * Coroutines on GameMain that reload the "main" scene, continue a battle, quit the app, and react
 * to taps on the dragon and on eggs. Each one loads a sound from Resources and plays it through
 * PlayAudioClip, then changes shared flags such as rockFlg, storyStopflg and iventWait, or
 * counters on data. ReStart and BattaleContinue set rockFlg during a timed wait and clear it
 * afterwards; the egg handlers check rockFlg and do nothing while it is set. The dragon handlers
 * do nothing while the "down" animation is playing.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public partial class GameMain : MonoBehaviour
{
	IEnumerator ReStart()
	{
	    rockFlg = true;            // 回転はロック

		objReStartWindow.SetActive(false);	// 再開メニュー非表示
		objRootCamera.SetActive(false);	// BGカメラ非表示

    	SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip) );  

    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 
    	StartCoroutine(PlayAudioClip(null, null, transform.position, 1, false, false)  ); 

    	homeMusic = string.Empty; 
    	nowMusic = string.Empty; 
		StartCoroutine( FadeIn(1.0f) );
		StartCoroutine(PlayAudioClip(null, null, transform.position, 1, true, false)); 

		envSound.Pause(); 

		// WaitForSeconds runs on scaled time, so this must happen before the yield below: if
		// timeScale were still 0 the one-second wait would never finish and the scene would not
		// reload.
		Time.timeScale = 1; 

		storyStopflg = true;	// storyStopflg falseのままだと、シーン切り替えの際に禁止コメントが表示される場合がある・・・
								// 再開ボタンで再開した際に禁止が表示されてしまうため、それを防ぐ。
		selectStopflg = false;  // 衣装押下、衣装設定取り消しボタンを作動可能にする
		yield return new WaitForSeconds(1);

		rockFlg = false;           // 回転ロックを解除
		// The scene loads one second after FadeIn(1.0f) is started.
		Application.LoadLevel("main");
	}

    IEnumerator	BattaleContinue()
    {
    	// 効果音
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 

		BtnOFF(btnCom[3]);	// コミュニケーションボタンの矢印表示

        objBattleEndWindow.SetActive(false); // 戦闘終了ウィンドウを非表示

        rockFlg = true;

	    MaskInOut();	// 背景フェードアウト

	    // rockFlg stays true for these 0.41 seconds, so EggTap and GoldEggTap taps are ignored
	    // during the transition.
	    yield return new WaitForSeconds(0.41f);

	    rockFlg = false;

	    // Both values are set before BattleJudgment is started on the next line.
	    data.setMode = 6;          // モード6戦闘継続
	    data.setCom = 6;           // コミュニケーションボタン開始【事後用】

		StartCoroutine(BattleJudgment());	// 戦闘判定処理
    }

    // 終了ボタン押下で実際にアプリを終了
    IEnumerator	AppEndKetteiClick()
    {
    	// 効果音
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 

        objAppEndWindow.SetActive(false); // アプリ終了確認ウィンドウを非表示

		// Waits for unused assets to finish unloading before the data is saved.
		yield return Resources.UnloadUnusedAssets ();

        data.DataSave();

		StartCoroutine( FadeIn(1.0f) );
		yield return new WaitForSeconds(1);
		Application.Quit(); //ゲーム終了
    }

	IEnumerator Dragon_Rota()
	{
		anmDragon = (Animation)insDragon.GetComponent(typeof(Animation));

		if( anmDragon.IsPlaying("down") ) {
			yield break;
		}

		// 効果音
    	SoundEffect = (AudioClip)Resources.Load("Sound/A5_01008", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 

		// Stop rewinds every clip, so "click" plays from its first frame. While unkoStopflg is
		// true the dragon is left stopped.
		anmDragon.Stop();

		// タマゴステータスがタマゴ以外の時にクリックアニメ開始
		if( !unkoStopflg ) {

			anmDragon.Play("click");

			// After 0.83 seconds the clip blends back to "idle" over 0.5 seconds.
			yield return new WaitForSeconds(0.83f);

			// アイドルに戻る
			anmDragon.CrossFade("idle", 0.5f);
		}
	}

	// タップしたときの処理
	IEnumerator Dragon_Tap()
	{
		GameObject heart;
		anmDragon = (Animation)insDragon.GetComponent(typeof(Animation));

		if( anmDragon.IsPlaying("down") ) {
			yield break;
		}

		// 効果音
    	SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 

		// タップ画像＋画像回転エフェクト生成
		heart = (GameObject)Instantiate( (GameObject)Resources.Load("Effect/hart", typeof(GameObject)) );
		// エフェクトの位置を指定
		heart.transform.localPosition = new Vector3(0, 0.5f, 0);

        // タップ数加算
        data.tapCnt++;

        // 規定値以上の場合は規定値を最大とする
        if( data.tapCnt > 1000000) {
            // For example, 1000000 taps plus one gives 1000001, which is cut back to 1000000.
            data.tapCnt = 1000000;
        }

		anmDragon.Stop();

		// タマゴステータスがタマゴ以外の時にクリックアニメ開始
		if( !unkoStopflg ) {

			anmDragon.Play("click");

			yield return new WaitForSeconds(0.83f);

		    // アイドルに戻る
		    anmDragon.CrossFade("idle", 0.5f);
		}  
	}

	// タマにタップしたときの処理
	IEnumerator EggTap()
	{
		// The 0.1 second delay comes before the rockFlg check, so a lock set during this delay
		// still cancels the tap.
		yield return new WaitForSeconds(0.1f);

	    if( rockFlg ) {
		    yield break;
	    }

		// A plain egg gives 2 gold and removes one from unkCnt.
		data.Gold += 2;
		data.unkCnt -= 1;

		// 効果音
    	SoundEffect = (AudioClip)Resources.Load("Sound/tobasi", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true)  ); 

    	StartCoroutine( ParamOutput() );

    	// ストーリーイベント
		if( data.storyFlg == 0 ) {
	        // storyFlg goes from 0 to 1 only on the first egg tap, so the story is unlocked just
	        // once.
	        data.storyFlg++;
	        storyStopflg = false;  // ストーリー再生を許可
	        iventWait    = false;  // 次のイベントを実行可能
		}
	}

	// 金たまにタップしたときの処理
	IEnumerator GoldEggTap()
	{
		yield return new WaitForSeconds(0.1f);

	    if( rockFlg ) {
		    yield break;
	    }

		// A gold egg gives 40 gold and lowers both unkCnt and unkGoldCnt by one.
		data.Gold += 40;
		data.unkCnt -= 1;
		data.unkGoldCnt -= 1;

		// 効果音
    	SoundEffect = (AudioClip)Resources.Load("Sound/tobasi", typeof(AudioClip) );  
    	StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true) ); 
    	StartCoroutine( ParamOutput() );

    	// ストーリーイベント
		if( data.storyFlg == 0 ) {
       	    data.storyFlg++;
       	    storyStopflg = false;  // ストーリー再生を許可
       	    iventWait    = false;  // 次のイベントを実行可能
		}
	}
}
