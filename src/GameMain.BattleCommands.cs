/*
 * Sets up and runs a turn of the dragon battle scene inside GameMain. btnBattle_click prepares the
 * arena: it places the enemy model and chooses the background, ambient sound and music from
 * data.mon_ID. It then either starts a fresh battle, resetting buffs and status counters and
 * saving, or resumes one already in card mode. Each command button stores the player's command in
 * data.setCom/setWaza, gets the enemy's action and card from EnemyAI, and starts
 * Battle_Com_Action, which runs both actions in speed order and then moves to the turn-end step.
 * CardReset deals the face-down battle cards and finds each card slot through CardIDtoGameObject,
 * while all battle state lives in the shared data object, which is saved at several points.
 */
using UnityEngine;
using System.Collections;

///<summary>
///メイン
///</summary>
public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// 戦闘開始　
	/// </summary>
	/// <returns></returns>
    public virtual IEnumerator btnBattle_click()
    {
		// Coroutine that opens the battle; a data.setMode of 4 means card battle mode is already
		// active, and further down this decides between a fresh start and a resume.
		int	i;				//カードの初期配置用カウンター
		int sam;			//カードの初期配置用
		int sam2;			//カードの初期配置用
		string musicFile = null;	//戦闘時曲データ保存
		AudioClip musicData;//戦闘時曲データ保存
		GameObject tmpObj;	//Objectデータ取得用
		Animation anm;		//キャラクタアニメ用
	    // The speed button and card background collider stay off during the intro; both are set
	    // again when the cards are shown at the end.
	    objBattleSpeed.SetActiveRecursively(false);		//戦闘速度変更ボタン
	    objBattleCardBG.collider.enabled = false;		//戦闘中は非表示
	    // Clears any speed-up chosen with the battle speed button, so the intro plays at normal
	    // speed.
	    Time.timeScale = 1;								//戦闘速度初期化
	    nowMusic = null;								//鳴らしてる曲の初期化
		StartCoroutine(PlayAudioClip(null, null, transform.position, 1, true, false));	//再生
		objBattleCamera.SetActive(true);				//戦闘ON
		objRootCamera.SetActive(false);					//通常カメラOFF
		objMagicWindow.SetActive(false);				//魔法選択ウィンドOFF
		objBtlResult.SetActive(false);					//戦闘結果OFF
		objDamMoji.SetActive(false);					//自分と龍のダメージ、スキル回復表示マスターOFF
		PlayerDamageText.SetActive(false);					//相手に与えるダメージ、相手から受けるダメージマスターOFF
		objwazaName.SetActive(false);					//技名OFF
		objBattleCard.SetActive(false);					//バトルカード
		// btnCom[3] stays disabled until the last line of this coroutine enables it; the resume
		// path that auto-selects a command exits before that line.
		BtnOFF(btnCom[3]);								//戦闘終了OFF
        btnSoundEffects();								//SE
        
		// The enemy prefab path is "Dragon/Enemy" followed by data.mon_nowBodyID, so a body ID of
		// 3 loads "Dragon/Enemy3".
		insSubDragon =(GameObject)Instantiate(			//相手のキャラクタ配置
			(GameObject)Resources.Load( ("Dragon/Enemy") + (data.mon_nowBodyID) , typeof(GameObject) ) );
		insSubDragon.transform.localPosition = new Vector3(5, 9.65f, 1);	//場所
		insSubDragon.rigidbody.useGravity = false;					//重力OFF
		insSubDragon.transform.localScale = new Vector3(1, 1, 1);	//キャラクタの大きさ調整
		insSubDragon.transform.rotation = Quaternion.AngleAxis(0 , Vector3.up);	//キャラクタ向き調整

		// Stored in the field anmDragon; anm then fetches the Animation component from that same
		// GameObject.
		anmDragon = (Animation)insSubDragon.GetComponent(typeof(Animation));	//キャラクタアニメ用Objectデータ取得
		
		anm = (Animation)anmDragon.GetComponent(typeof(Animation));	//アニメ用
		anm.Stop();	//全アニメストップ

		// The opening pose follows the enemy's remaining HP: with mon_hpMax 90, "down" plays at 30
		// HP or less and "btlwait" above that.
		if(data.mon_hp <= data.mon_hpMax /3){		//残りHPが少なかったら瀕死アニメ
			if(!anm.IsPlaying("down"))	anm.Play("down");
		}else{										//通常アニメ
			if(!anm.IsPlaying("btlwait"))	anm.Play("btlwait");
		}
 
		objTutorial1.SetActive(false);	//説明OFF
		objTutorial2.SetActive(false);	//説明OFF

	    // The displayed level is max HP, attack, defense and speed added together, divided by 15
	    // and rounded up, e.g. 90+30+20+10 = 150 gives "Lv:10".
	    Lbl_Mon_Lv.text = "Lv:" + Mathf.Ceil((data.mon_hpMax + data.mon_at + data.mon_df + data.mon_speed) / 15);	//龍LV

		// Each enemy ID maps to a background prefab, an ambient loop and a music pair: nowMusic
		// names the intro clip and musicFile the loop, and both are loaded later from "Music/".
		// Paired IDs such as 1 and 101 share one setup. A background is created only when eventBG
		// is not already set, so an existing background is kept whatever the ID, and any ID not
		// listed falls to default and changes nothing.
		switch(data.mon_ID){	//戦う相手IDで背景・曲情報をセット
		case 0:
		case 100:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/FriendStage", typeof(GameObject)) );
		    }
			// Tutorial panels appear only early in the story: at storyFlg 100 or less here, and at
			// 110 or less for IDs 2, 102, 3 and 103.
			if(data.storyFlg <= 100){
				objTutorial1.SetActive(true);
		    }
			break;
		case 1:
		case 101:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/minatoStage", typeof(GameObject)) );
		    }
			break;
		case 2:
		case 102:
			PlayEnvSE("wave");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Lighthouse", typeof(GameObject)) );
		    }
			if(data.storyFlg <= 110){
				objTutorial2.SetActive(true);
		    }
			break;
		case 302:
		case 402:
			PlayEnvSE("wave");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Lighthouse", typeof(GameObject)) );
		    }
			break;
		case 3:
		case 103:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/WindGeneration", typeof(GameObject)) );
		    }
			if(data.storyFlg <= 110){
				objTutorial2.SetActive(true);
		    }
			break;

		case 203:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;
		case 303:
		case 403:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/WindGeneration", typeof(GameObject)) );
		    }
			break;

		case 4:
		case 104:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "tower";
			musicFile = "tower2";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Cave", typeof(GameObject)) );
		    }
			break;
		case 304:
		case 404:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Library", typeof(GameObject)) );
		    }
			break;
			
		case 5:
		case 105:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Cave", typeof(GameObject)) );
		    }
			break;
		case 6:
			PlayEnvSE("zawazawa");	//環境SE再生
			// The castle_defense cases set an empty intro name and name only the loop track.
			nowMusic = "";
			musicFile = "castle_defense";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/minatoStage", typeof(GameObject)) );
		    }
			break;
		case 106:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/minatoStage", typeof(GameObject)) );
		    }
			break;

		case 206:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;
		case 306:
		case 406:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/FriendStage", typeof(GameObject)) );
		    }
			break;
			
		case 7:
			PlayEnvSE("wave");	//環境SE再生
			nowMusic = "";
			musicFile = "castle_defense";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Lighthouse", typeof(GameObject)) );
		    }
			break;
		case 107:
			PlayEnvSE("wave");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Lighthouse", typeof(GameObject)) );
		    }
			break;

		case 8:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "";
			musicFile = "castle_defense";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Cave", typeof(GameObject)) );
		    }
			break;
		case 108:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Cave", typeof(GameObject)) );
		    }
			break;
			
		case 9:
		case 109:
			PlayEnvSE("musi");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Hoden", typeof(GameObject)) );
		    }
			break;
		case 309:
		case 409:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/minatoStage", typeof(GameObject)) );
		    }
			break;

		case 10:
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/HodenIn", typeof(GameObject)) );
		    }
			break;

		case 11:
			PlayEnvSE("home");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/home", typeof(GameObject)) );
		    }
			break;
		case 311:
		case 411:
			PlayEnvSE("musi");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/OrbitalElevatorOut3", typeof(GameObject)) );
		    }
			break;

		case 211:
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;
			
		case 12:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/hodenIn", typeof(GameObject)) );
		    }
			break;

		case 13:
	        // Fog is turned off through the global RenderSettings for these stages, and this
	        // method never turns it back on.
	        RenderSettings.fog = false;						//霧OFF
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/RuinsShipIn", typeof(GameObject)) );
		    }
			break;

		case 14:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "tower";
			musicFile = "tower2";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;
		case 114:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;
		case 414:
		case 415:
			PlayEnvSE("zawazawa");	//環境SE再生
		    // IDs 414 and 415 choose music by data.mp: 9 or more gives the tower pair, exactly 8
		    // gives the castle_defense loop, and anything lower gives the standard battle pair.
		    if(data.mp >= 9){
				nowMusic = "tower";
				musicFile = "tower2";
		    }else if(data.mp == 8){
				nowMusic = "";
				musicFile = "castle_defense";
		    }else{
				nowMusic = "battle1_intro";
				musicFile = "battle1_loop";
		    }
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/ArenaIn", typeof(GameObject)) );
		    }
			break;

		case 15:
			PlayEnvSE("zawazawa");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/minatoStage", typeof(GameObject)) );
		    }
			break;

		case 16:
			PlayEnvSE("noize");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
			PlayEnvSE("noize");	//環境SE再生
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/OrbitalElevatorOut", typeof(GameObject)) );
		    }
			break;

		case 17:
	        RenderSettings.fog = false;						//霧OFF
			PlayEnvSE("noize");	//環境SE再生
			nowMusic = "";
			musicFile = "castle_defense";
			PlayEnvSE("noize");	//環境SE再生
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/OrbitalElevatorMain", typeof(GameObject)) );
		    }
			break;

		case 18:
	        RenderSettings.fog = false;						//霧OFF
			PlayEnvSE("noize");	//環境SE再生
			nowMusic = "";
			musicFile = "castle_defense";
			PlayEnvSE("noize");	//環境SE再生
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/last3", typeof(GameObject)) );
		    }
			break;

		case 19:
			RenderSettings.fog = false;						//霧OFF
			PlayEnvSE("jisin");	//環境SE再生
			nowMusic = "last_bin";
			musicFile = "last";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/last3", typeof(GameObject)) );
		    }
			break;
			
		case 320:
		case 420:
	        RenderSettings.fog = false;						//霧OFF
			PlayEnvSE("wind");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/Cave", typeof(GameObject)) );
		    }
			break;

		case 321:
		case 421:
			PlayEnvSE("wave");	//環境SE再生
			nowMusic = "battle1_intro";
			musicFile = "battle1_loop";
		    if(!eventBG){
				eventBG =(GameObject)Instantiate(
					(GameObject)Resources.Load("BG/RuinsShip", typeof(GameObject)) );
		    }
			break;

		default:
			break;
		}
		
	    // This step is placed before BattleParam, so the start-of-battle skill pass already sees
	    // at least 1 HP.
	    if(data.hp <=0){	//相手に負けてHPが0になって偶然このシーンに入った時はHPを1にして敗北判定になるのを防ぐ
			data.hp = 1;
	    }

		// The element icon that follows uses the last digit of mon_Zokusei, e.g. 23 selects
		// "Icon_zokusei3".
		BattleParam();		//戦闘開始時のスキル処理（ダメージを受け続けるスキルなど）
		//バトル時の属性アイコン
		((UISprite)btlZokuseiIcon.GetComponent(typeof(UISprite))).spriteName = "Icon_zokusei" + (data.mon_Zokusei %10);

		// On a fresh start, switching to mode 4 and zeroing setNumber sends a later entry into the
		// resume branch below instead of replaying this intro.
		if(data.setMode != 4){		//カードモード4はバトルカードによるバトルモード
		
			data.setMode = 4;
			data.setNumber = 0;

			gameTime = 99;			//タイマー初期化
			SoundEffect = (AudioClip)Resources.Load("Sound/battleIn", typeof(AudioClip));
			StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));//音楽再生
			StartCoroutine(WhiteIn(0.01f));	//背景をフェードイン、フェードアウトさせて移動っぽさを表現
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(WhiteOut(0.5f));

		    if(data.storyFlg <= 40){		//チュートリアル中負けて元の場所に戻された場合はHP全回復
	        	data.hp = data.hpMax;
			}

			//戦闘時に受けた攻守のスキル分をリセット
			data.mon_addAt = 0;
			// Both sides' temporary stat bonuses and boost values are zeroed so nothing carries
			// over from an earlier battle; each player field matches a mon_ field one for one.
			data.addAt = 0;
			data.mon_addHpMax = 0;
			data.addHpMax = 0;
			data.mon_addSpeed = 0;
			data.addSpeed = 0;
			data.mon_addDf = 0;
			data.addDf = 0;
			data.mon_atImp = 0;
			data.atImp = 0;
			data.mon_gardImp = 0;
			data.gardImp = 0;
			data.mon_magicImp = 0;
			data.magicImp = 0;
			
			//相手を毒、麻痺状態にするスキルのカウンターをリセット
			data.mon_hpCnt = 0;
			// Clearing stanCnt, sleepCnt and jumpCnt here matters for the check after the intro
			// wait, which hides the battle cards while any of them is non-zero.
			data.hpCnt = 0;
			data.mon_burnCnt = 0;
			data.burnCnt = 0;
			data.mon_sleepCnt = 0;
			data.sleepCnt = 0;
			data.mon_stanCnt = 0;
			data.stanCnt = 0;
			data.mon_illusionCnt = 0;
			data.illusionCnt = 0;
			data.mon_jumpCnt = 0;
			data.jumpCnt = 0;
			
			//相手を毒、麻痺状態するスキルのカウンターをリセット
			data.mon_poisonCnt = 0;
			data.poisonCnt = 0;
			
			//反射攻撃の値をクリア
			data.mon_atRetFlg = 0;
			data.atRetFlg = 0;
			
			// Saving after the mode switch and the resets stores setMode 4 and the cleared
			// counters, which is the state the resume branch reads on a later entry.
			data.DataSave();	//プレイヤーデータをセーブ
			
			Lbl_BattleMsg.text = data.mon_name + "发起了胜负！";
			yield return new WaitForSeconds(0.8f);

			// Music starts only after the 0.8 s message pause, and the intro clip and loop clip
			// are passed together.
			music = (AudioClip)Resources.Load("Music/" + nowMusic, typeof(AudioClip));
			musicData = (AudioClip)Resources.Load("Music/" + musicFile, typeof(AudioClip));
			StartCoroutine(PlayAudioClip(music , musicData, transform.position, 1, true, false));//音楽再生

		}else{
		    // This is a resume with a command already chosen: the command buttons set setNumber to
		    // 1, 2 or 3. Here the turn restarts as "fight" through btnCom1_Click, which draws a
		    // new enemy choice whatever command was stored.
		    if(data.setNumber != 0){	//コマンド選択済みの場合はそのまま戦闘を続行
		    
				music = (AudioClip)Resources.Load("Music/" + nowMusic, typeof(AudioClip));
				musicData = (AudioClip)Resources.Load("Music/" + musicFile, typeof(AudioClip));
				StartCoroutine(PlayAudioClip(music , musicData, transform.position, 1, true, false));//音楽再生

	            BtnOFF(btnCom[3]);
	            // A negative enemy HP is raised to 1 before the turn restarts.
	            if(data.mon_hp < 0) data.mon_hp = 1;
				btnCom1_Click();						//ランダムコマンド選択関数
				// yield break skips the card display below, and Battle_Com_Action drives the rest
				// of this turn.
				yield break;

		    }

			// This is a resume with no command chosen yet: only the music and the ongoing-battle
			// message are set, and the cards are dealt below.
			music = (AudioClip)Resources.Load("Music/" + nowMusic, typeof(AudioClip));
			musicData = (AudioClip)Resources.Load("Music/" + musicFile, typeof(AudioClip));
			StartCoroutine(PlayAudioClip(music , musicData, transform.position, 1, true, false));//音楽再生
			Lbl_BattleMsg.text = data.mon_name + "正在交战！";

		}

		yield return new WaitForSeconds(1);
		
		// If the stun, sleep or jump counter is non-zero, the cards stay hidden and the player
		// cannot pick a card this turn; btnCom[3] is enabled in either case.
		if(data.stanCnt == 0 && data.sleepCnt == 0 && data.jumpCnt == 0){	//行動不能状態になってない場合はバトルカード表示
			Time.timeScale = 1;
			objBattleSpeed.SetActiveRecursively(false);	//戦闘速度変更ボタンOFF
			objBattleCardBG.collider.enabled = false;	//カードの当り判定外し
			objBattleCard.SetActive(true);				//バトルカードON
			// CardReset puts objBtlCardProtect back on while it deals, and the next line removes
			// it, so the cards become clickable only after all of them are dealt.
			CardReset();								//バトルカードリセット
			objBtlCardProtect.SetActive(false);			//めくれないように一時的にかぶせた物をOFF 
		}else{															//行動不能状態になってたらバトルカードは表示しない
			objBattleCard.SetActive(false);									//バトルカードOFF
		}
		BtnON(btnCom[3]);
		
    }

	//*************************************************
	/// <summary>
	/// 敵NPCのAI部分
	/// 使用する技のみ指定されてるのでバトルカードは完全ランダム
	/// </summary>
	/// <returns></returns>
	public virtual int[] EnemyAI()
	{
		// Returns a pair: s[0] is an action ID from 1 to 4, stored by the callers as mon_setCom,
		// and s[1] is a card slot from 0 to 5, or 99, stored as mon_setWaza.
		int	n;//ランダム値1
		int m;//ランダム値2
		int[] s = new int[2];
		bool	flg;//使用回数が決まってるスキルを１試合で２回使用しないようにする
		for(;;){
			flg = false;
			// Random.Range with int arguments excludes the upper bound, so n is 1 to 4. Drawing 4
			// triggers one redraw, so before any rejection 4 comes up 1 time in 16 and each of 1
			// to 3 comes up 5 times in 16.
			n = Random.Range(1, 5);
			if( n == 4 ){ n = Random.Range(1, 5); }//バリアはちょっと使う率を下げる
			if( data.mon_atImp != 0 && n == 1 ) { flg = true; }//攻撃力アップ状態の時は使わない（上書きしないため）
			if( data.mon_magicImp != 0 && n == 2 ) { flg = true; }//魔法攻撃力アップ状態の時は使わない
			if( data.mon_gardImp != 0 && n == 3 ) { flg = true; }//防御アップ状態の時は使わない
			// Defense (3) is refused while mon_hp is above half of mon_hpMax, e.g. above 50 of
			// 100. Since 4 is never refused, the loop always ends.
			if( data.mon_hp > data.mon_hpMax / 2 && n == 3 ) { flg = true; }//防御は２ターン目以降に使うので
			if( !flg ) { break; }//使えそうならランダム値を返す
		}
		// The jump status overrides the choice after the loop, so the forced 1 bypasses the boost
		// checks above.
		if(data.mon_jumpCnt != 0) { n = 1; }//移動不能状態になったら行動IDを1に固定

		s[0] = n;//ランダム値1をset

		// Slots 0 to 5 are drawn until one has a mon_equipWaza entry other than -1, so at least
		// one of the six must be equipped for this loop to end.
		for(;;){
			m = Random.Range(0, 6);//バトルカードランダム値取得
			if( data.mon_equipWaza[m] != -1 ) { break; }//カードが配置されていればランダム値を返す
		}

		print("敌人选的技能:"+m);	//For Debug
		s[1] = m;//ランダム値2をset

		// 99 marks "no card"; the player's defense button uses the same value for setWaza.
		if(n == 3){//防御を使った場合はバトルカードは適応しない
			s[1] = 99;
		}

		return s;

	}

	/// <summary>
	/// バトルシーンでのバトルカード取得
	/// </summary>
	/// <returns></returns>
	public virtual IEnumerator Battle_Com_Action()
	{
		// Turns back on the card background collider that btnBattle_click disabled at the start.
		objBattleCardBG.collider.enabled = true;	//Colliderを有効
		
		// The side with the higher speed, temporary bonuses included, acts first, and on a tie the
		// enemy goes first. Each action is started as its own coroutine without waiting for it to
		// finish; the 1.5 s wait after the first action spaces it from the second.
		if(data.speed + data.addSpeed > data.mon_speed + data.mon_addSpeed){	//入力カードはスピード値で先行後攻が変わる
	        // 6 is the escape value; the enemy's checks also test the player's setCom, so a stored
	        // 6 cancels both actions.
	        if( data.setCom != 0 && data.hp > 0 && data.setCom != 6){	//コマンド入力済みで、HPが正で、逃げるを選んでないなら
				StartCoroutine(Battle_Logic(true,data.setCom, (byte)data.setWaza ));	//バトルカードの戦闘処理スタート
				// Each command is cleared to 0 and the data saved as soon as its action has been
				// started.
				data.setCom = 0;													//入力データを初期化
				data.DataSave();
				yield return new WaitForSeconds(1.5f);
	        }
	        if( data.mon_setCom != 0 && data.mon_hp > 0  && data.setCom != 6){	//相手が選んだカードの戦闘処理
				StartCoroutine(Battle_Logic(false,data.mon_setCom, (byte)data.mon_setWaza ));	//バトルカードの戦闘処理スタート
				data.mon_setCom = 0;													//入力データを初期化
				data.DataSave();
	        }
		}else{
	        if( data.mon_setCom != 0 && data.mon_hp > 0  && data.setCom != 6){
				StartCoroutine(Battle_Logic(false,data.mon_setCom, (byte)data.mon_setWaza ));
				data.mon_setCom = 0;
				data.DataSave();
				yield return new WaitForSeconds(1.5f);
	        }
	        if( data.setCom != 0 && data.hp > 0 && data.setCom != 6){
				StartCoroutine(Battle_Logic(true,data.setCom, (byte)data.setWaza ));
				data.setCom = 0;
				data.DataSave();
	        }
		}
		
		yield return new WaitForSeconds(1.5f);
		// After the final 1.5 s wait the turn stops here if either side has 0 HP or less or the
		// player chose escape; otherwise the turn-end step runs.
		if( data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6 ){
			yield break;
		}

		StartCoroutine(Battle_TurnEndLogic());	//ターンエンド時処理			
	}
	
	/// <summary>
	/// バトルカードリセット
	/// </summary>
	public virtual void CardReset()
	{
		// Deals one random type per card: 1 attack, 2 magic, 3 defense, 4 speed. The caps of 6, 2,
		// 2 and 2 add up to 12, so data.card must hold at most 12 entries for the redraw loop to
		// finish, and the byte counter i also assumes fewer than 256.
		byte i;		//ループカウンター
		int make;	//バトルカードランダム入力値
		byte cntAt = 0;	//攻撃カウンター
		byte cntMa = 0;	//魔攻カウンター
		byte cntDf = 0;	//防カウンター
		byte cntSp = 0;	//速カウンター
		byte cntHead;	//カードの表示用カウンター
		GameObject obj = null;	//カードObject用

		// Clears the flip counts and both chosen cards (setCard[0] and [1]), then covers the cards
		// so none can be turned while dealing.
		data.cardCnt = 0;		//プレイヤーがめくれるカードの枚数をカウントするカウンターをクリア
		data.cardAllCnt = 0;	//カードタウンターをクリア
		data.setCard[0] = 0;	//プレイヤーと相手の選んだカードをクリア
		data.setCard[1] = 0;	//プレイヤーと相手の選んだカードをクリア
	    objBtlCardProtect.SetActive(true);	//めくれないように一時的にかぶせた物

		for( i = 0 ; i < data.card.Length ; i++){	//バトルカードループ
			for(;;){								//ランダム値取得ループ
				// Random.Range(0, 4) gives 0 to 3, so make is 1 to 4; a type that has reached its
				// cap is redrawn through continue.
				make = Random.Range(0, 4) + 1;

				if(make == 1){	//ランダム値が攻撃の場合は
					if(cntAt >= 6){	//攻撃が6枚以上入ってたらランダム値取得をやり直す
						continue;
					}
				}
				if(make == 2){	//ランダム値が魔攻の場合は
					if(cntMa >= 2){	//魔攻が2枚以上入ってたらランダム値取得をやり直す
						continue;
					}
				}
				if(make == 3){	//ランダム値が防御の場合は
					if(cntDf >= 2){	//防御が2枚以上入ってたらランダム値取得をやり直す
						continue;
					}
				}
				if(make == 4){	//ランダム値が速度の場合は
					if(cntSp >= 2){	//速度が2枚以上入ってたらランダム値取得をやり直す
						continue;
					}
				}
				// Once six attack cards are dealt, cntAt is 6 and every further 1 is redrawn; with
				// 12 cards the deal always ends with exactly 6, 2, 2 and 2.
				data.card[i] = make;
				//ランダム値の種類に応じたカードカウンターをプラス
				if(make == 1){
					cntAt ++;
				}
				if(make == 2){
					cntMa ++;
				}
				if(make == 3){
					cntDf ++;
				}
				if(make == 4){
					cntSp ++;
				}
				break;
			}
			//オブジェクトを裏にする
			obj = CardIDtoGameObject(i);
			obj.GetComponent<UISprite>().spriteName = "cardUra";
			obj.collider.enabled = true;	//コライダーの当り判定を追加
			BtnON(obj);
		}

	}

	/// <summary>
	/// バトルカードカードの配置場所を返す
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public virtual GameObject CardIDtoGameObject(int id)
	{
		// Scans the scene on each call: all objects tagged "BattleCard" are checked, and the first
		// whose ItemList.objNumber equals id is returned, or null if none matches. Every tagged
		// object needs an ItemList component.
		GameObject[] obj = new GameObject[16];	//カード配置場所のObject
		int i;
		ItemList obj1 = null;	//カード配置場所1つ分のオブジェクト
		GameObject obj2 = null;	//バトルカードが配置されてるオブジェクト

		obj = GameObject.FindGameObjectsWithTag("BattleCard");	//全カード配置場所のGameObject取得

		for( i = 0 ; i < obj.Length ; i++ ){	//カード配置場所取得ループ
			obj1 = obj[i].GetComponent(typeof(ItemList)) as ItemList;	//カード配置場所1つ分のオブジェクト取得
			if( id == obj1.objNumber){	//指定されてる配置場所なら
				obj2 = obj[i];			//取得
				break;
			}
		}
		return obj2;
	}

	/// <summary>
	/// カード選択部分
	/// </summary>
	/// <param name="num"></param>
	/// <param name="objCard"></param>
	/// <returns></returns>
	public virtual IEnumerator SelectCard(bool enemyFlg, int num, GameObject objCard)
	{
		// The coroutine body is the enumerator of a SelectCardGenerator built from num, objCard
		// and this GameMain.
		return new SelectCardGenerator(num, objCard, this).GetEnumerator();
	}
	//***************************************************
	
	/// <summary>
	/// 戦闘中のコマンドボタン制御
	/// </summary>
	//ボタン「たたかう」
	public virtual void btnCom1_Click()
	{
	    // Fight command: setNumber 1 records that a command was chosen, which btnBattle_click's
	    // resume branch checks, and the enemy's choice from EnemyAI is stored alongside before
	    // Battle_Com_Action starts.
	    int[] s = new int[2];

		s = EnemyAI();					//敵行動判断用AIに処理を移動

		data.setNumber = 1;				//コマンド選択ループカウンターをプラス
		data.setCom = 1;				//「たたかう」
		data.setWaza = 0;				//プレイヤーの使用技初期化
		data.mon_setCom = s[0];			//敵AIが判断した行動ID
		data.mon_setWaza = s[1];		//敵AIが判断した使用技
		StartCoroutine(Battle_Com_Action());	//戦闘時行動スタート

	}
	
	//ボタン「魔法」
	public virtual void btnCom2_Click()
	{
		// The magic button only opens the magic window; RunMagicCom later closes it and commits
		// the command.
		int	magicF = 0x00; //使用できる魔法定義用レジスタ
		int	magicCheck;	//攻撃魔法確認用
		int magicMakeCheck;	//作成可能魔法確認用
	    objMagicWindow.SetActive(true);	//魔法選択ウィンドON

	}
	
	//魔法判断後の共通処理
	//コマンドリストから呼ばれ、setMagicにcmdPageが引き渡されている
	public virtual void RunMagicCom(byte setMagic)
	{
	    // Closes the window, sets setNumber and setCom to 2, stores the enemy's choice and starts
	    // the turn, following the same steps as the fight button.
	    int[] s = new int[2];

		objMagicWindow.SetActive(false);//魔法選択ウィンドOFF
		s = EnemyAI();					//敵行動判断用AIに処理を移動

	    setMagic = (byte) Random.Range(0, 2);//プレイヤーの使用魔法をランダムに決定
		data.setNumber = 2;				//コマンド選択ループカウンターをプラス
		data.setCom = 2;				//「魔法」
		data.setWaza = setMagic;		//プレイヤーの使用魔法
		data.mon_setCom = s[0];			//敵AIが判断した行動ID
		data.mon_setWaza = s[1];		//敵AIが判断した使用技
		StartCoroutine(Battle_Com_Action());	//戦闘時行動スタート

	}

	//ボタン「防御」
	public virtual void btnCom3_Click()
	{
		// Defense stores 99 in setWaza, the same "no card" value that EnemyAI uses for enemy
		// defense.
		int[] s = new int[2];

		s = EnemyAI();					//敵行動判断用AIに処理を移動

	    data.setNumber = 3;				//コマンド選択ループカウンターをプラス
		data.setCom = 3;				//「防御」
		data.setWaza = 99;				//プレイヤーの使用技無し
		data.mon_setCom = s[0];			//敵AIが判断した行動ID
		data.mon_setWaza = s[1];		//敵AIが判断した使用技
		StartCoroutine(Battle_Com_Action());	//戦闘時行動スタート

	}

	//ボタン「逃げる」
	public virtual void btnCom4_Click()
	{
	    // While rockFlg is set, the escape button does nothing; otherwise it plays the OK sound
	    // and opens the end-battle confirmation window without changing any battle state.
	    if(rockFlg){	//ロック中はボタンを無効にする
			return;
	    }
        SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));//SE再生
		objBattleEndWindow.SetActive(true);	//戦闘終了確認ウィンドON
	}
	
}
