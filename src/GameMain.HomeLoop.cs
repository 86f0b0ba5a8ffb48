/*
 * Runs the home screen of a partial MonoBehaviour. It handles the confirm and cancel dialogs,
 * calls to scene reload and quit, and a per-frame Update that dispatches on data.setMode. A
 * wall-clock timer spawns pickups and rewards time away, both measured against time strings saved
 * in data. A scripted dialogue reader drives portraits and backgrounds from markers in setText
 * lines. StartMain resets cameras, windows and message bindings on return home. Coroutines and
 * handlers share rockFlg as an input lock, storyStopflg, iventWait and msgFlg as reading gates,
 * and messageCount as the cursor into setText.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;	//Stringと言ったclass。文字列。Stringクラス。
using System.Text.RegularExpressions;	//使わないのでいらないかも
using UnityScript.Lang;
using Random = UnityEngine.Random;

public partial class GameMain : MonoBehaviour {
	
	/// <summary>
	/// rockFlg stays set for the one-second wait below, so UnkoGet, UnkoGoldGet, NextMsgBtn_Click
	/// and the Res clicks ignore input until just before the scene reload.
	/// </summary>
	public virtual IEnumerator GameInitialize () {
		rockFlg = true;
		objReStartWindow.SetActive(false);
		objRootCamera.SetActive(false);
		
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));

        StartCoroutine(PlayAudioClip(null, null, transform.position, 1, false, false));	//何もストップしない。フェードアウトもしない
        // Both music names are cleared, so StartMain's later copy of homeMusic into nowMusic
        // starts from whatever is set after this reset.
        homeMusic = string.Empty;	
        nowMusic = string.Empty;
        StartCoroutine(FadeIn(1));	//フェードイン

        StartCoroutine(PlayAudioClip(null, null, transform.position, 1, true, false));
        envSound.Pause();

        Time.timeScale = 1;	//ポーズ解除
        storyStopflg = true;	//各スイッチをストップに
        selectStopflg = false;
    	//インターバル
        yield return new WaitForSeconds(1);

        rockFlg = false;	//スイッチ解除
		// rockFlg is cleared first, then the "main" scene is loaded again.
		Application.LoadLevel("main");
		
	}
	
	/// <summary>
	/// Re-enables the TapUnko component that is turned off while a dialog is open, then hides the
	/// tweet window.
	/// </summary>
	public virtual void TweetCancel () {
		SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));

		TapUnko enb = (TapUnko) gameObject.GetComponent(typeof(TapUnko)); 
		enb.enabled = true;
		objTweetWindow.SetActive(false);
		
	}
	public virtual void BattleEndCancel() {
		SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		
		objBattleEndWindow.SetActive(false);		//終了確認消す
	
	}
	/// <summary>
	/// The battle-end button btnCom[3] is turned off before anything else, so it cannot be pressed
	/// again while this coroutine waits.
	/// </summary>
	public virtual IEnumerator BattleEndOK() {
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));

		BtnOFF(btnCom[3]);
		
		objBattleEndWindow.SetActive(false);		//終了確認消す
		
		
		rockFlg = true;
		MaskInOut();
		// rockFlg is held during this 0.41-second wait after MaskInOut, so taps and choice clicks
		// are dropped until it ends.
		yield return new WaitForSeconds(.41f);
		rockFlg = false;
		
		// Mode 6 makes Update start MessageReader each frame, and BattleJudgment runs with both
		// mode and command set to 6.
		data.setMode = 6;
		data.setCom = 6;
		StartCoroutine(BattleJudgment());
		//強制終了
	}
	
	
	public virtual void AppEndCancel() {
		SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		
		TapUnko enb = (TapUnko) gameObject.GetComponent(typeof(TapUnko)); 
		enb.enabled = true;
		objAppEndWindow.SetActive(false);
	}
	public virtual IEnumerator AppEndOK() {
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		
		objAppEndWindow.SetActive(false);
		
		// Unused assets are unloaded and the data is saved before the fade and the one-second
		// wait, so the save is done before Application.Quit.
		yield return Resources.UnloadUnusedAssets();
		
		data.DataSave();
		StartCoroutine(FadeIn(1));	
        yield return new WaitForSeconds(1);
		Application.Quit();
	}
	
	/*------------------Update ------------------*/
	public virtual void Update () {
		
		//ドラゴンを回転させる100%完成
		FrameBackground.Rotate( -rotateVector );
		// The spin speed decays by 5% per frame: a rotateVector of 10 becomes 9.5, then 9.025, so
		// the frame eases to a stop. The rate depends on the frame rate.
		rotateVector *= .95f;
		
		// On Android, Escape or Menu opens the quit window and ends this frame's Update early, so
		// the mode switch below is skipped.
		if( Application.platform == RuntimePlatform.Android ){
			if( Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu) ){
				if(data.setMode == 2){
					// In mode 2 the saved data is reloaded, but count and Gold are kept across the
					// reload. Every other field returns to its saved value, while these two keep
					// what was earned.
					int keptCount = data.count;
					int keptGold = data.Gold;
			        data.DataLoad();		//ロールバックする。ダメか
					data.count = keptCount;
					data.Gold = keptGold;
				}
	
				TapUnko enb = (TapUnko) gameObject.GetComponent(typeof(TapUnko)); 
				enb.enabled = false;
				objAppEndWindow.SetActive(true);
				objReStartWindow.SetActive(false);
				objBattleEndWindow.SetActive(false);
				return;
			} else if(Input.GetKey(KeyCode.Home)){
					// The Home key applies the same mode-2 rollback, then saves at once.
					if(data.setMode == 2){
					int keptCount = data.count;
					int keptGold = data.Gold;
			        data.DataLoad();		//ロールバックする。ダメか
					data.count = keptCount;
					data.Gold = keptGold;
				}
			
		        data.DataSave();	//ホームに帰ると保存する。
				return;
			}
		} else {
			//バックボタンでも終了 Macも
			if( Input.GetKey(KeyCode.Escape) ){		
				// Off Android, Escape opens the quit window without the mode-2 rollback and
				// without returning, so the mode switch below still runs this frame.
				TapUnko enb = (TapUnko) gameObject.GetComponent(typeof(TapUnko)); 
				enb.enabled = false;
				objAppEndWindow.SetActive(true);
				objReStartWindow.SetActive(false);
				objBattleEndWindow.SetActive(false);
			}
		}
		
		// Each case runs every frame. Cases 0, 2 and 6 start a new coroutine on every frame they
		// apply.
		switch(data.setMode){
			case 0:		//食べ物を探す
				// MessageReader and Home_UnkoMake run only while mainSceneflg is false.
				if(!mainSceneflg){
					StartCoroutine(MessageReader());	//文字の更新。キャラの表情はセリフが終わるまで変えない。
	                Home_UnkoMake();		//移動中は見てない
				}
				
				// Once the current clip has stopped, the Animation is fetched again from insDragon
				// if it still exists, and idle is replayed. This keeps idle looping.
				if(anmDragon && !anmDragon.isPlaying) {
					if(insDragon) {
						anmDragon = (Animation) insDragon.GetComponent(typeof(Animation));
					}
					anmDragon.Play("idle");	//デフォルトモーション
				}
				break;
				
			case 1:		//食べ物を探す
				// Modes 1 and 4 take the Animation from insSubDragon instead. Mode 4 loops
				// "btlwait" rather than idle.
				if(anmDragon && !anmDragon.isPlaying) {
					if(insSubDragon) {
						anmDragon = (Animation) insSubDragon.GetComponent(typeof(Animation));
					}
					anmDragon.Play("idle");	//デフォルトモーション
				}
				break;
				
			case 2:		//ゲーム開始の催し物
				StartCoroutine(Mogura_Main());	//ネーム１や
				break;				
				
			case 3:		//しばらくお外に出かけます
				//何もしない
				break;			
				
			case 4:		//ゲーム画面
				if(anmDragon && !anmDragon.isPlaying) {
					if(insSubDragon) {
						anmDragon = (Animation) insSubDragon.GetComponent(typeof(Animation));
					}
					anmDragon.Play("btlwait");	//デフォルトモーション
				}
				break;			
				
			case 5:		//サイコロいじり中
				//何もしない
				break;			
				
			case 6:		//サイコロいじり中
               StartCoroutine(MessageReader());	//文字の更新。キャラの表情はセリフが終わるまで変えない。
				break;			
				
			default:
				Debug.Log("モード選択に不具合");
				break;	
		}
	}
	
	/// <summary>
	/// A tap is ignored while the "down" clip plays. Otherwise it plays a sound and stops the
	/// current clip.
	/// </summary>
	public virtual IEnumerator RyuTap () {	
		anmDragon = (Animation) insDragon.GetComponent(typeof(Animation));
		if(anmDragon.IsPlaying("down")){
			yield break;
		}
		SoundEffect = (AudioClip)Resources.Load("Sound/A5_01008", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));		//ウンチ1
        
		anmDragon.Stop();
		
		//でべろぱーん転倒中じゃ無ければ
		if(!unkoStopflg){
			// "click" plays for 0.83 seconds, then blends into idle over 0.5 seconds. When
			// unkoStopflg is set, the clip stays stopped.
			anmDragon.Play("click");
	      yield return new WaitForSeconds(0.83f);
			anmDragon.CrossFade("idle", 0.5f);
			
		}

	}
	public virtual IEnumerator RyuTap2 () {	
		GameObject ef = null;
		anmDragon = (Animation) insDragon.GetComponent(typeof(Animation));
		if(anmDragon.IsPlaying("down")){
			yield break;
		}
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		//ここにハートのエフェクト
		ef = (GameObject)Instantiate(Resources.Load("Effect/hart", typeof(GameObject)));
		ef.transform.localPosition = new Vector3(0,0.5f,0);
		
		data.tapCnt++;		//なでなでした数はカウントする
		// tapCnt saturates: at 1,000,000 a tap makes it 1,000,001, and it is set back to
		// 1,000,000.
		if(data.tapCnt > 1000000){
			data.tapCnt = 1000000;	//1000000を超えたら固定
		}
		anmDragon.Stop();
		//でべろぱーん転倒中じゃ無ければ
		if(!unkoStopflg){
			anmDragon.Play("click");
	      yield return new WaitForSeconds(0.83f);
			anmDragon.CrossFade("idle", 0.5f);
			
		}
	}
	
	
	/// <summary>
	/// Runs on both pause and resume because focusStatus is not read. StartMain also calls it
	/// directly.
	/// </summary>
	public virtual void OnApplicationPause (bool focusStatus) {
		// Setting gameTime to 99 makes the next Home_UnkoMake call pass its two-second check at
		// once.
		gameTime = 99;		//データが変な場合はスルー
		if(!data){		//dataが読み込まれなかったら強制終了
			return;
		}
		
		DateTime today = DateTime.Now;		//今何時？
		float timeSw;
		
		
		// Only the home mode (0) evaluates elapsed time or updates tripTime.
		if(data.setMode == 0){	//ホームにいる時
		// tripTime is a string written with DateTime.Now.ToString() and read back with
		// DateTime.Parse. The difference is floored to whole seconds.
		timeSw = Mathf.FloorToInt((float)(today - DateTime.Parse(data.tripTime)).TotalSeconds);//前回セーブしてから何秒経ったか調べる
		// While a line is still being shown, the method returns before tripTime is updated, so the
		// elapsed time keeps growing until a later call.
		if(msgFlg)	//セリフ終わってない
		{
			return;
		}
		// Bonuses apply only when storyFlg is above 5 and is not one of the listed values.
		if(data.storyFlg > 5 && data.storyFlg != 40 && data.storyFlg != 41 && data.storyFlg != 240 && 
			data.storyFlg != 250 && data.storyFlg != 330 && data.storyFlg != 570 && data.storyFlg != 690 && 
			data.storyFlg != 700 && data.storyFlg != 710){	//ストーリーフラグ進んでて・・・
			
			//仲良いと毎回会話モードON
			if(data.loveFlg < 30 && data.love >= data.loveFlg*33){		//ジャンプ終わってて・・・仲良くなったら
				// This branch is reached when loveFlg is under 30 and love is at least loveFlg*33.
				// For example, loveFlg 3 needs love of 99 or more and loads message 103.
				objMainInfo.SetActive(true);
				TweenScale tween = (TweenScale) objMainInfo.GetComponent(typeof(TweenScale));
				tween.Reset();
				tween.Play(true);
				TweenAlpha tween2 = (TweenAlpha) objMainInfo.GetComponent(typeof(TweenAlpha));
				tween2.Reset();
				tween2.Play(true);
				storyStopflg = false;
				
				LblMainInfo.text = "[ffaa00]"+"友好度到达纪念\n- " + data.dragonName +"的秘密对话-[-]";
				
				//テキストだけ差し替え
				if(systemTextFlg == 0){
					setText = orignalText;
					messageCount = mainMsgCnt;
					iventWait = mainIventWait;
				}
				
				
				//メッセージ読み込み
				Etc_massage(data.loveFlg+100);
			
			} else if( timeSw > 600 && data.storyFlg > 3 || debug){		//チュートリアル終わって１０分経過してて・・・
				// The condition reads as (timeSw > 600 && storyFlg > 3) || debug. storyFlg is
				// already above 5 here, so ten minutes away, or debug, is enough. debug is cleared
				// so it fires once.
				debug = false;
				
				//友好度ＵＰ
				objMainInfo.SetActive(true);
				TweenScale tween = (TweenScale) objMainInfo.GetComponent(typeof(TweenScale));
				tween.Reset();
				tween.Play(true);
				TweenAlpha tween2 = (TweenAlpha) objMainInfo.GetComponent(typeof(TweenAlpha));
				tween2.Reset();
				tween2.Play(true);
				storyStopflg = false;
				
				//テキストだけ差し替え
				if(systemTextFlg == 0){
					setText = orignalText;
					messageCount = mainMsgCnt;
					iventWait = mainIventWait;
				}
				
				
				// The reward is tiered by time away. Under an hour gives +5 and message 80–82,
				// since Random.Range(0,3) yields 0–2. Under a day gives +3 and message 90–92.
				// Anything longer gives +1, full HP and message 99.
				if(timeSw < 3600){
					data.love += 5;
					LblMainInfo.text = "友好度提升 5 点！";
				
					//メッセージ読み込み
					Etc_massage(80+Random.Range(0,3));
				} else if( timeSw < 86400){
					data.love += 3;
					LblMainInfo.text = "友好度提升 3 点！";
				
					//メッセージ読み込み
					Etc_massage(90+Random.Range(0,3));
				} else {
					data.love += 1;
					LblMainInfo.text = "友好度提升 1 点！\nHP全部恢复了";
					data.hp = data.hpMax;
				
					//メッセージ読み込み
					Etc_massage(99);
				}
				// love is clamped to 999 after the bonus.
				if(data.love >= 999){	//上限
					data.love = 999;
				}
				
				
			}
			
		}
			// The next elapsed-time check is measured from this moment.
			data.tripTime = System.DateTime.Now.ToString();		//セーブ時刻更新
		}
	}
	
	/// <summary>
	/// Called each frame in mode 0. It spawns pickups based on seconds elapsed since data.unkTime
	/// and keeps data.unkCnt at most 20.
	/// </summary>
	public virtual void Home_UnkoMake () {
		GameObject work = null;
		DateTime today = DateTime.Now;		//今何時？
		int timeSw;
		int count;
		
		int i;
		
		if(unkoStopflg){
			return;		//対面ストップ中
		}
		
		//かさばるので２秒に1回
		gameTime += Time.deltaTime;
		// gameTime accumulates deltaTime, so the work below runs about once every two seconds and
		// then resets the timer.
		if( gameTime >= 2 ) {		//iphoneでfpsが上がるぽ
			gameTime = 0;
			
			timeSw = Mathf.FloorToInt((float)(today - DateTime.Parse(data.unkTime)).TotalSeconds);//前回セーブしてから何秒経ったか調べる
			
			// A negative elapsed time means the saved time is later than the clock. unkTime is
			// reset and a notice is shown.
			if(timeSw < 0){		//セーブ時刻がおかしいからリセ
				data.unkTime = System.DateTime.Now.ToString();
				timeSw = 0;
				objMainInfo.SetActive(true);
				TweenScale tween = (TweenScale) objMainInfo.GetComponent(typeof(TweenScale));
				tween.Reset();
				tween.Play(true);
				TweenAlpha tween2 = (TweenAlpha) objMainInfo.GetComponent(typeof(TweenAlpha));
				tween2.Reset();
				tween2.Play(true);
				
				LblMainInfo.text = "内部计数器发现异常\n部分数据损坏";
			}
			
			// If at least twice unkMakeTime has passed, the missed pickups are spawned in one
			// batch.
			if( timeSw >= (data.unkMakeTime*2) ){		//設定時間の倍以上だったら、一気に出す。
				// The division happens before the float cast, so when both operands are integers
				// it truncates: 250/60 gives 4.
				count = (int)Mathf.Ceil((float)(timeSw/data.unkMakeTime));		//設定時間で割って、出す数にする。
				// count is capped so the total stays at 20. With unkCnt 17 and count 5, count
				// becomes 3. If unkCnt already exceeds 20, count goes negative and brings unkCnt
				// back to 20.
				if(data.unkCnt + count > 20){
					count = 20 - data.unkCnt;	//20個以下調整
				}
				data.unkCnt += count;	//出す数設定
				data.unkTime = System.DateTime.Now.ToString();		//セーブ時刻更新
				
				for(i=0;i<count;i++){
	                // Random.Range(0,250) returns 0–249, so exactly one value in 250 gives the
	                // gold variant, which is also tallied in unkGoldCnt.
	                if(Random.Range(0,250) == 50){		//ゴールドうんち（100%の250に１回）
						data.unkGoldCnt += 1;       //ゴールド確定
						work = (GameObject)Instantiate(data.objGoldUnk, new Vector3(0, 0, .5f), Quaternion.identity);		//強制的に出す
					} else {
						work = (GameObject)Instantiate(data.objUnk, new Vector3(0, 0, .5f), Quaternion.identity);		//強制的に出す
					}
					((Transform)work.GetComponent(typeof(Transform))).parent = FrameBackground;
					// Batch pickups are scattered within ±1.2 on x and z under FrameBackground.
					work.transform.position = new Vector3(Random.Range(-1.2f, 1.2f), 0, Random.Range(-1.2f, 1.2f));	//ランダムセット
					
				}
				
			} else if( timeSw > data.unkMakeTime && data.unkCnt < 20 ) {
				data.unkCnt += 1;		//加算
				data.unkTime = System.DateTime.Now.ToString();		//セーブ時刻更新
				
				//棒立ちで出して良いやつ
                if(Random.Range(0,250) == 50){		//ゴールドうんち（100%の250に１回）
					data.unkGoldCnt += 1;       //ゴールド確定
					work = (GameObject)Instantiate(data.objGoldUnk, new Vector3(0, 0, .5f), Quaternion.identity);		//強制的に出す
				} else {
					work = (GameObject)Instantiate(data.objUnk, new Vector3(0, 0, .5f), Quaternion.identity);		//強制的に出す
				}
				((Transform)work.GetComponent(typeof(Transform))).parent = FrameBackground;
				
				//勢いよく出す
				work.rigidbody.AddForce(Random.Range(-50,50), 200, 10);	
			}
			
			
			// The data is saved on every two-second tick, whether or not anything spawned.
			data.DataSave();
		}	
		
	}
	
	/// <summary>
	/// The 0.1-second delay lets the pickup finish moving before the lock is checked. Under rockFlg
	/// nothing is granted.
	/// </summary>
	public virtual IEnumerator UnkoGet () {
		yield return new WaitForSeconds(0.1f);	//取れる瞬間まで動いてる	
		
		if(rockFlg){	//何もしない
			yield break;
		}
		data.Gold += 2;
		data.unkCnt -= 1;
        SoundEffect = (AudioClip)Resources.Load("Sound/tobasi", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		StartCoroutine(ParamOutput());
		
		//ストーリーが終わったらチュートリアルになる
		if(data.storyFlg == 0){
			// The first pickup taken while storyFlg is 0 moves the story to 1 and clears both
			// reading gates.
			data.storyFlg += 1;
			storyStopflg = false;
			iventWait = false;
		}
		
	}
	
	public virtual IEnumerator UnkoGoldGet () {	//ゴールドうんち値段変更40g
		yield return new WaitForSeconds(0.1f);	//取れる瞬間まで動いてる	
		
		if(rockFlg){	//何もしない
			yield break;
		}
		// A gold pickup is worth 40 instead of 2, and it decrements unkGoldCnt as well as unkCnt.
		data.Gold += 40;
		data.unkCnt -= 1;
		data.unkGoldCnt -= 1;
        SoundEffect = (AudioClip)Resources.Load("Sound/tobasi", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));
		StartCoroutine(ParamOutput());
		
		//ストーリーが終わったらチュートリアルになる
		if(data.storyFlg == 0){
			data.storyFlg += 1;
			storyStopflg = false;
			iventWait = false;
		}
	}
	
	
	/// <summary>
	/// Shows the line at messageCount, advances the cursor, then reads markers from the following
	/// line to set the portrait, name plate, background, face material and stop state.
	/// </summary>
	public virtual IEnumerator MsgReding () {	
		Texture2D charCG;
		UISprite sprite;
		UISprite spriteBG;
		UILabel label;
        bool StopFlg = false;
		int check;
		
		//ウインドウアニメ
		if(messageCount == 0){
			yield return new WaitForSeconds(0.5f);
		}
        // A stop|, end| or top| marker sets storyStopflg below; reading waits until it is cleared.
        if(fadeStopflg || storyStopflg){
            yield break;
        }
        //セリフ終わってたら帰る
        if(messageCount >= setText.GetLength(0)){
			yield break;
		}
		//iventWaitが立っている場合はクリック成功まで待つ
		if(iventWait){
			// While iventWait is set, nothing is drawn for this line. The cursor still advances
			// below.
			yield return new WaitForSeconds(0.1f);	
		} else {
			storyStopflg = false;		//一行だけ読む→カーソルON
		
			//ここでテキスト描写開始！
			msgFlg = true;
            msgType.refreshText(setText[messageCount]);	//オブジェクトにテキスト表示指示
		}
		
		// From here on, setText[messageCount] is the next line, and its markers prepare the
		// display for it.
		messageCount++;	//テキストの行数を１進める
		
		//メッセージが二行以上続くかどうかを判定
		if(setText[messageCount].IndexOf("top|") != -1){	//２カラム以上続くので手前のやつを消す
			// "top|" clears the text box. Because "stop|" contains "top|", a stop line clears it
			// too.
			msgType.clearText();
			StopFlg = true;
		}
        if(setText[messageCount].IndexOf("stop|") != -1 || setText[messageCount].IndexOf("end|") != -1){	//これクリックしたら次のメッセージ→メインに戻って読み込み終了を候補に
            StopFlg = true;
        }
		
		//インタラクティブにする
		if(setText[messageCount].IndexOf("event|") != -1){
			// iventWait is recomputed from the next line each call, so it stays set only while
			// consecutive lines carry "event|".
			iventWait = true;
		} else {
			iventWait = false;
		}
		
		
		//オーダー読み込み。-1（見つからない）じゃ無ければ通る
		check = setText[messageCount].IndexOf("|");
		if(check != -1){
			charCG = (Texture2D) Resources.Load("EventArt/Chart/" + setText[messageCount].Substring(0, check), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み
            
            // Story flags below 400, exactly 880, or 500–529 use the portrait layout. Others hide
            // the portrait and use the prefix as a background.
            if(data.storyFlg < 400 || data.storyFlg == 880 || data.storyFlg >= 500 && data.storyFlg < 530) {
    			sprite = (UISprite) GameObject.Find("Chara").GetComponent(typeof(UISprite));	    //Texture2D charCGは初期型。正規は_chartexture。名称とここ間違いNG

    			sprite.spriteName = null;
    			sprite.spriteName = setText[messageCount].Substring(0, check);
    			// The slot becomes an x offset of slot×150. For example, a line starting
    			// "a/Sana|02" places the portrait at x 300.
    			sprite.transform.localPosition = new Vector3(UnityBuiltins.parseInt(setText[messageCount].Substring(check+1, 2))*150,0,0);		//位置調整
    			sprite.transform.localScale = new Vector3(1, 1, 1);     //拡大修正
    			
    			//名前だけ抽出
    			check = setText[messageCount].IndexOf("/");
    			// The speaker key is the text between "/" and the first "|". Only P, Sana and
    			// Chavia map to name plates, and any other key logs an error.
    			sprite = (UISprite) GameObject.Find("name").GetComponent(typeof(UISprite));
    			switch(setText[messageCount].Substring(check+1, setText[messageCount].IndexOf("|")-(check+1) )){
    				case "P":
    					sprite.spriteName = "Pname2";
    					break;
    				case "Sana":
    					sprite.spriteName = "Sananame";
    					break;
    				case "Chavia":
    					sprite.spriteName = "Chavianame";
    					break;
    				default:
    					Debug.LogError("キャラ識別が見つからない");
    					break;
    			}
    			sprite = (UISprite) GameObject.Find("name").GetComponent(typeof(UISprite));
    			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
    			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");

                spriteBG = (UISprite)GameObject.Find("CharCG").GetComponent(typeof(UISprite));      //BGオブジェクト取ってくる
                spriteBG.spriteName = null;
                spriteBG.spriteName = "00_110_BG";      //同じスプライトでマテリアル差し替え
            } else {
    			sprite = (UISprite) GameObject.Find("name").GetComponent(typeof(UISprite));
    			sprite.spriteName = null;

    			sprite = (UISprite) GameObject.Find("Chara").GetComponent(typeof(UISprite));	    //Texture2D charCGは初期型。正規は_chartexture。名称とここ間違いNG
    			sprite.spriteName = null;
    			// In the background layout, the portrait is moved far off screen instead of being
    			// disabled.
    			sprite.transform.localPosition = new Vector3(0,-99999,0);		//位置調整
    			sprite.transform.localScale = new Vector3(1, 1, 1);     //拡大修正
    		
            
                spriteBG = (UISprite) GameObject.Find("CharCG").GetComponent(typeof (UISprite));	//BGオブジェクト取ってくる
    			spriteBG.spriteName = null;
    			spriteBG.spriteName = setText[messageCount].Substring(0, check);      //同じスプライトでマテリアル差し替え
            }

            sprite = (UISprite)GameObject.Find("Chara").GetComponent(typeof(UISprite));
            ((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
            ((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");

			// A "<" in the line shows a smaller portrait, using a ×160 spacing and lowered by 40.
			if(setText[messageCount].IndexOf("<") != -1){		//小さく表示するパターン
				sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				sprite.transform.localPosition = new Vector3(UnityBuiltins.parseInt(setText[messageCount].Substring(check+1, 2))*160,-40,0);		//位置調整
			}
            
            //background指示の場合は背景画像も読み込む
            if(setText[messageCount].IndexOf("background") != -1){
                // With "background" in the line, everything after position check+1 becomes the
                // background sprite name.
                spriteBG = (UISprite) GameObject.Find("CharCG").GetComponent(typeof (UISprite));	//BGオブジェクト取ってくる
    			spriteBG.spriteName = null;
    			spriteBG.spriteName = setText[messageCount].Substring(check+1, setText[messageCount].Length-(check+1));      //同じスプライトでマテリアル差し替え
            }
			sprite = null;
		} else if(setText[messageCount].IndexOf("n|") != -1){	//消去窓
			sprite = (UISprite) GameObject.Find("name").GetComponent(typeof(UISprite));		//dragon消す
			sprite.spriteName = null;
            
            if(data.storyFlg < 400 || data.storyFlg == 880 || data.storyFlg >= 500 && data.storyFlg < 530) {
    			sprite = (UISprite) GameObject.Find("Chara").GetComponent(typeof(UISprite));		//dragon消す
    			sprite.spriteName = null;
            }
		}
		
		
		// "last|" loads a SubCG texture named by the rest of the line and pairs it with
		// faceIcon[21].
		check = setText[messageCount].IndexOf("last|");		//光るやつ
		if(check != -1){
			charCG = (Texture2D) Resources.Load("SubCG/" + setText[messageCount].Substring(check+5, setText[messageCount].Length-(check+5)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

			sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
			sprite.material = faceIcon[21];		//顔差し替え
			sprite.renderer.material.mainTexture = charCG;     //画像差し替え
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
		}
        // The s4, s3, s2, s1 and s0 markers each load an EventArt texture named by the text after
        // the marker and select faceIcon 17, 16, 3, 8 and 23. They are checked in that order, so
        // the last one matched sets the final material.
        check = setText[messageCount].IndexOf("s4|");		//おなかいっぱい
        if(check != -1){
            charCG = (Texture2D) Resources.Load("EventArt/" + setText[messageCount].Substring(check+3, setText[messageCount].Length-(check+3)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

            sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
            sprite.renderer.material.mainTexture = charCG;     //画像差し替え
            ((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
            ((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
            sprite.material = faceIcon[17];		//顔差し替え
        }
		check = setText[messageCount].IndexOf("s3|");		//おなかいっぱい
		if(check != -1){
			charCG = (Texture2D) Resources.Load("EventArt/" + setText[messageCount].Substring(check+3, setText[messageCount].Length-(check+3)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

			sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
			sprite.renderer.material.mainTexture = charCG;     //画像差し替え
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
			sprite.material = faceIcon[16];		//顔差し替え
		}
		check = setText[messageCount].IndexOf("s2|");		//おなかいっぱい
		if(check != -1){
			charCG = (Texture2D) Resources.Load("EventArt/" + setText[messageCount].Substring(check+3, setText[messageCount].Length-(check+3)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

			sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
			sprite.renderer.material.mainTexture = charCG;     //画像差し替え
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
			sprite.material = faceIcon[3];		//顔差し替え
		}
		check = setText[messageCount].IndexOf("s1|");		//おなかいっぱい
		if(check != -1){
			charCG = (Texture2D) Resources.Load("EventArt/" + setText[messageCount].Substring(check+3, setText[messageCount].Length-(check+3)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

			sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
			sprite.renderer.material.mainTexture = charCG;     //画像差し替え
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
			sprite.material = faceIcon[8];		//顔差し替え
		}
		check = setText[messageCount].IndexOf("s0|");		//闇モード
		if(check != -1){
			charCG = (Texture2D) Resources.Load("EventArt/" + setText[messageCount].Substring(check+3, setText[messageCount].Length-(check+3)), typeof (Texture2D));	    //Resourcesフォルダにある画像読み込み

			sprite = (UISprite) GameObject.Find("CharCG").GetComponent(typeof(UISprite));	//メイン画像オブジェクト取ってくる
			sprite.renderer.material.mainTexture = charCG;     //画像差し替え
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
			((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
            sprite.material = faceIcon[23];		//顔差し替え
		}

		// lineWidth is reapplied to the text label on every line read.
		label = (UILabel) GameObject.Find("textLabel").GetComponent(typeof(UILabel));		//テキストオブジェクト取ってくる
		label.lineWidth = 500;		//はみ出るので直す２個目
		
		
        // When the next line carries top, stop or end, storyStopflg halts further reading until
        // another path clears it.
        if(StopFlg){
            storyStopflg = true;		//一行あれば通る
        }
        yield break;
    }
	
	//次のメッセージへ。オブジェクトつっつくとここ。
	public virtual void NextMsgBtn_Click () {
		// Clicks are ignored under rockFlg, selectStopflg or fadeStopflg.
		bool result;

		if(rockFlg){
			return;
		}
		if(selectStopflg){		//いろいろストップ中
			return;
		}
		if(fadeStopflg){
			return;
		}
		// compText returning true clears iventWait and msgFlg. msgFlg being false lets
		// OnApplicationPause proceed past its early return.
		result = msgType.compText();		//コンプリートするまで待つ
		if(result){
			iventWait = false;	//文字打ち切られてたら強制的にOFF
			msgFlg = false;		//最終行までセリフ読み込まれた
		}
		
	}
	
	
	
	public virtual void btnIventSkip_Click () {	//催し物スキップ
	}
	
	/// <summary>
	/// The three choice buttons map to the markers "[0]", "[1]" and "[2]" that Res_Main searches
	/// for.
	/// </summary>
	public virtual void Res1_Click () {
		if(rockFlg){
			return;
		}
		StartCoroutine(Res_Main("[0]"));
	}
	
	public virtual void Res2_Click () {
		if(rockFlg){
			return;
		}
		StartCoroutine(Res_Main("[1]"));
	}
	
	public virtual void Res3_Click () {
		if(rockFlg){
			return;
		}
		StartCoroutine(Res_Main("[2]"));
	}
	
	/// <summary>
	/// Handles a choice. It locks the choice labels, re-enables the message window, and moves the
	/// cursor to the first line containing the chosen marker.
	/// </summary>
	public virtual IEnumerator Res_Main (string buff) {
		//fadeStopflgがON（シナリオ移動中）の場合は終了
		if(fadeStopflg){
			yield break;
		}
		
		//効果音
		SoundEffect = (AudioClip)Resources.Load("Sound/se3", typeof(AudioClip));	
        StartCoroutine(PlayAudioClip(SoundEffect ,null ,transform.position, 1 ,false ,true));


		
		((Collider)objMsgWindow.GetComponentInChildren(typeof(Collider))).enabled = true;
		((UISprite)objMsgWindow.GetComponentInChildren(typeof(UISprite))).enabled = true;
		
        // Each label's collider is checked for presence before it is disabled, so a label without
        // one is skipped.
        if((Collider)Lbl_Res1.GetComponentInChildren(typeof(Collider))){
            ((Collider)Lbl_Res1.GetComponentInChildren(typeof(Collider))).enabled = false;
        }
        if((Collider)Lbl_Res2.GetComponentInChildren(typeof(Collider))){
            ((Collider)Lbl_Res2.GetComponentInChildren(typeof(Collider))).enabled = false;
        }
        if ((Collider)Lbl_Res3.GetComponentInChildren(typeof(Collider))){
            ((Collider)Lbl_Res3.GetComponentInChildren(typeof(Collider))).enabled = false;
        }
		
        // All three labels tween to a dim, half-transparent colour over 0.3 seconds.
        TweenColor.Begin(Lbl_Res1.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
        TweenColor.Begin(Lbl_Res2.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
        TweenColor.Begin(Lbl_Res3.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
		
		// Both gates are cleared before the scan, so reading can resume from the found line.
		iventWait = false;
		selectStopflg = false;
		// The scan starts at the current cursor. With buff "[1]", every line is skipped until the
		// first one containing "[1]".
		while(setText[messageCount].IndexOf(buff) == -1){
			messageCount++;
		}
		
		//インターバル
        yield return new WaitForSeconds(0.5f);
		
		// The response window is hidden by scaling it to 0.001, the same way StartMain hides the
		// windows.
		objResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		yield break;

	}
	
	
	//時間差用テキスト読み込み
	public virtual void Etc_massage(int num) {
		//セリフ読み込み(ツイート)
		TextAsset systemDoc = (TextAsset)Instantiate(Resources.Load("Document/system", typeof(TextAsset)));
        // The whole system document is loaded and split on ';', and reading restarts from block 0.
        setText = systemDoc.text.Split(new Char[] { ';' });	//セミコロンで１テキストブロック（別ウィンドウ）にする
        // messageCount and iventWait are reset so that MsgReding starts fresh on the new text.
        messageCount = 0;
		iventWait = false;
		// num is only recorded, offset by 10000; for example, 99 is stored as 10099. Any non-zero
		// value makes OnApplicationPause skip its text-restore block.
		systemTextFlg = 10000 + num;
		
	}
	
	//タイトルロゴから開始
	public virtual IEnumerator StartMain () {
		// Restores the home state after another screen. It saves and backs up data, turns off the
		// other cameras and windows, points the message fields at the home windows, then evaluates
		// time away and starts music.
		UITexture sprite;		
		
		//風景のFog効果をオン
		RenderSettings.fog = true;
		
        //PlayerPrefs データを即座に保存
        PlayerPrefs.Save();

        //別ファイルにバックアップ取る
        data.OtherSaveFile("DragonDataBk");
		
		// Unused assets are unloaded after PlayerPrefs is saved and the data is backed up to
		// "DragonDataBk".
		yield return Resources.UnloadUnusedAssets();
		
		if(eventBG){
			Destroy(eventBG);
		}
		
		// Input through TapUnko is re-enabled, while the four main buttons have their colliders
		// turned off.
		TapUnko enb = (TapUnko) gameObject.GetComponent(typeof(TapUnko)); 
		enb.enabled = true;

		objMoguraCamera.SetActive(false);		//モグラの催し物カメラを押してたら消さないと、他のカメラがオフにできんねん
		objItemCameraBG.SetActive(false);		//アイテム使用後の対面画面カメラを消す
		
		objBattleCamera.SetActive(false);		//アイテム使用後の対面画面カメラを消す
		objMagicWindow.SetActive(false);		//これも消しとく
		objMapCamera.SetActive(false);		//他のカメラオンオフ
		objMapCamera2.SetActive(false);		//他のカメラオンオフ
		objIventCamera.SetActive(false);		//他のカメラオンオフ
		objMainInfo.SetActive(false);		//メインインフォ
		objMainButton[0].collider.enabled = false;		//押させない
		objMainButton[1].collider.enabled = false;		//押させない
		objMainButton[2].collider.enabled = false;		//押させない
		objMainButton[3].collider.enabled = false;		//押させない
		
		
		//以下は初期化
		if(data.storyFlg >=40 && data.storyFlg<=41 || data.storyFlg==570){
			// For story flags 40, 41 or 570, the dragon is rebuilt from the prefab chosen by
			// data.sex and left in "down". unkoStopflg then blocks spawning and the click
			// animation.
			Destroy(insDragon,0);		//こいつはここで破壊しないと終わらねえや。
			//ここで性別でドラゴン出し分け
			if(data.sex == 0){
				insDragon = (GameObject) Instantiate(Resources.Load("Dragon/dragon5"));
			} else {
				insDragon = (GameObject) Instantiate(Resources.Load("Dragon/dragon5F"));
			}
			
			((Transform)insDragon.GetComponent(typeof(Transform))).parent = FrameBackground;
			
			anmDragon = (Animation) insDragon.GetComponent(typeof(Animation));
			 anmDragon.Play("down");
			unkoStopflg = true;
		}
		
		// The CharCG texture is reset to the "CharCG/null" image with faceIcon[20].
		sprite = (UITexture) GameObject.Find("CharCG").GetComponent(typeof(UITexture));	    //Texture2D charCGは初期型。正規は_chartexture。名称とここ間違いNG
		sprite.material = faceIcon[20];		//黒フェードがかかった画像がクソでかく表示される。
		sprite.mainTexture = (Texture2D)Resources.Load("CharCG/null" , typeof(Texture2D));		//黒フェードがかかった画像がクソでかく表示される。
		
		
		((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnDisable");
		((UIPanel.Find(sprite.transform)).gameObject).SendMessage("OnEnable");
		
		btnSoundEffects();

		StartCoroutine(ParamOutput());

		// MsgReding, NextMsgBtn_Click and Res_Main act on these fields, so from here they drive
		// the home message and choice windows.
		msgType = homeTypeIvent;		//テキストコンポーネント変更
		objMsgWindow = objHomeMsgWindow;		//テキストウィンドウ変更
		objResWindow = objHomeResWindow;		//テキストウィンドウ変更
		Lbl_Res1 = Lbl_HomeRes1;
        Lbl_Res2 = Lbl_HomeRes2;
        Lbl_Res3 = Lbl_HomeRes3;
		
		msgType.clearText();		//おわっちゃたよ めいん戻る
		objMsgWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);	//メッセージ窓非表示
		objResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);	//メッセージ窓非表示
		((Collider)objMsgWindow.GetComponentInChildren(typeof(Collider))).enabled = true;
		((UISprite)objMsgWindow.GetComponentInChildren(typeof(UISprite))).enabled = true;
		
		// An empty tripTime is filled with the current time before OnApplicationPause parses it.
		// Then OnApplicationPause(true) runs the time-away check at once.
		if(string.IsNullOrEmpty(data.tripTime)){
			data.tripTime = System.DateTime.Now.ToString();		//ここで保存しないと、落ちる
		}
		
		//ホームに帰ると即この時刻で判定入る
		OnApplicationPause(true);

		//環境音再生
        PlayEnvSE("home");
		
		storyStopflg = false;		//一行だけ読む以上達 めいん
		
		//チュートリアル系はとりあえずHPフル
		if(data.storyFlg <= 40){
			// Tutorial stages, with storyFlg at 40 or below, get full HP on every return home.
			data.hp = data.hpMax;		//ここで回復したらだめだった
		}

		iventWait = false;		//メッセージ板を止める ここになぜか必須
		mainSceneflg = false;		
		
		// The cursor is reset after the message bindings change and before the data is saved.
		messageCount = 0;		//初期値代入
		
		
		
		data.DataSave();
		
		nowMusic = homeMusic;
		
		//SEあるとき
		if(data.storyFlg != 0){
			// Home music starts only once storyFlg has left 0. It uses homeMusic, copied into
			// nowMusic just above.
			music = (AudioClip)Resources.Load("Music/"+nowMusic, typeof(AudioClip));
	        StartCoroutine(PlayAudioClip(null, music, transform.position, 1, true, false));
		}
		
		
	}

}
