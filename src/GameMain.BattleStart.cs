/*
 * Sets up a battle scene and drives part of its flow. BattleStart switches to the battle camera,
 * hides the battle UI and spawns the enemy model from data.mon_nowBodyID. It then picks the
 * background, ambient sound and music from data.mon_ID, and either resumes a battle already marked
 * in data (setMode 4) or starts a new one by clearing both sides' buffs and status counters and
 * saving. SpeedFlg plays one turn's two actions in speed order through Battle_Logic, then passes
 * on to Battle_TurnEndLogic, and BattleCardOut animates a card into the centre. All three share
 * state through the data object and the scene fields of the partial GameMain class.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour
{
	IEnumerator BattleStart()
	{
		objBattleSpeed.SetActiveRecursively(false);
		objBattleCardBG.collider.enabled=false;
		Time.timeScale=1.0f;
		nowMusic=null;
		// nowMusic is cleared and PlayAudioClip gets null clips here, before the battle track is
		// chosen further down.
		StartCoroutine(PlayAudioClip(null, null, gameObject.transform.position, 1.0f, true,false));
		
		objBattleCamera.SetActive(true);
		objRootCamera.SetActive(false);
		objMagicWindow.SetActive(false);
		objBtlResult.SetActive(false);
		objDamMoji.SetActive(false);
		PlayerDamageText.SetActive(false);
		objwazaName.SetActive(false);
		objBattleCard.SetActive(false);
		// The command button at index 3 stays disabled for the whole setup and is only re-enabled
		// by BtnON at the end of BattleStart, after any early exit has been ruled out.
		BtnOFF(btnCom[3]);
		btnSoundEffects();

		// The enemy model is loaded by body ID, so a missing "Dragon/Enemy" prefab for that ID
		// makes Instantiate fail before anything else is placed.
		insSubDragon = Instantiate(Resources.Load("Dragon/Enemy"+data.mon_nowBodyID,typeof(GameObject))) as GameObject;
		insSubDragon.transform.localPosition=new Vector3(5,9.65f,1);
		insSubDragon.rigidbody.useGravity=false;
		insSubDragon.transform.localScale=new Vector3(1,1,1);
		insSubDragon.transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
		anmDragon = insSubDragon.GetComponent(typeof(Animation)) as Animation;
		Animation anmSubDragon = anmDragon.GetComponent(typeof(Animation)) as Animation;
		anmSubDragon.Stop();
		// The opening pose depends on remaining HP: at or below a third of max it plays "down",
		// otherwise "btlwait". For example, with mon_hpMax 90, HP 30 plays "down" and HP 31 plays
		// "btlwait".
		if(data.mon_hp<=data.mon_hpMax/3){
		if(anmSubDragon.IsPlaying("down") == false){anmSubDragon.Play("down");}
		}else{
		if(anmSubDragon.IsPlaying("btlwait") == false){anmSubDragon.Play("btlwait");}
		}

		objTutorial1.SetActive(false);
		objTutorial2.SetActive(false);

		// The level label is the sum of the four monster stats divided by 15 and rounded up. For
		// example, 100+20+20+10 = 150 gives "Lv:10".
		Lbl_Mon_Lv.text="Lv:"+Mathf.Ceil((data.mon_hpMax+data.mon_at+data.mon_df+data.mon_speed)/15);
		 
		int mon_ID=data.mon_ID;
		string loopMusic="";
		// Each branch sets the ambient sound, the intro/loop music pair and the background for one
		// or more monster IDs. An ID with no branch leaves eventBG untouched and nowMusic null.
		if(mon_ID==0||mon_ID==100){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		// The !eventBG check uses Unity's object test, so an existing background is reused and
		// only a missing or destroyed one is instantiated.
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/FriendStage",typeof(GameObject))) as GameObject;}
			// The tutorial panels only show while the story flag is still low: at or below 100 for
			// objTutorial1 here, and at or below 110 for objTutorial2 further down.
			if(data.storyFlg<=100){
				objTutorial1.SetActive(true);
			}
		}else if(mon_ID==1||mon_ID==101){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/minatoStage",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==2||mon_ID==102){
		PlayEnvSE("wave");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Lighthouse",typeof(GameObject))) as GameObject;}
			if(data.storyFlg<=110){
				objTutorial2.SetActive(true);
			}
		}else if(mon_ID==302||mon_ID==402){
		PlayEnvSE("wave");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Lighthouse",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==3||mon_ID==103){
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/WindGeneration",typeof(GameObject))) as GameObject;}
			if(data.storyFlg<=110){
				objTutorial2.SetActive(true);
			}
		}else if(mon_ID==203){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==303||mon_ID==403){
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/WindGeneration",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==4||mon_ID==104){
		PlayEnvSE("wind");
		nowMusic="tower";
		loopMusic="tower2";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Cave",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==304||mon_ID==404){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Library",typeof(GameObject))) as GameObject;}				
		}else if(mon_ID==5||mon_ID==105){
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Cave",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==6){
		PlayEnvSE("zawazawa");
		nowMusic="";
		loopMusic="castle_defense";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/minatoStage",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==106){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/minatoStage",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==206){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==306||mon_ID==406){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/FriendStage",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==7){
		PlayEnvSE("wave");
		nowMusic="";
		loopMusic="castle_defense";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Lighthouse",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==107){
		PlayEnvSE("wave");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Lighthouse",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==8){
		PlayEnvSE("wind");
		nowMusic="";
		loopMusic="castle_defense";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Cave",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==108){
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Cave",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==9||mon_ID==109){
		PlayEnvSE("musi");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Hoden",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==309||mon_ID==409){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/minatoStage",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==10){
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/HodenIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==11){
		PlayEnvSE("home");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/home",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==311||mon_ID==411){
		PlayEnvSE("musi");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/OrbitalElevatorOut3",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==211){
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==12){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/hodenIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==13){
		RenderSettings.fog=false;//なんちゃって霧を解除
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/RuinsShipIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==14){
		PlayEnvSE("zawazawa");
		nowMusic="tower";
		loopMusic="tower2";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==114){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==414||mon_ID==415){
		PlayEnvSE("zawazawa");
			// For IDs 414 and 415 the music depends on data.mp. At 9 or more it uses the tower
			// pair, at exactly 8 it uses castle_defense with an empty intro name, and below 8 it
			// uses the battle1 pair.
			if(data.mp>=9){
				nowMusic="tower";
				loopMusic="tower2";
			}else if(data.mp==8){
				nowMusic="";
				loopMusic="castle_defense";
			}else{
				nowMusic="battle1_intro";
				loopMusic="battle1_loop";
			}
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/ArenaIn",typeof(GameObject))) as GameObject;}
		}else if(mon_ID==15){
		PlayEnvSE("zawazawa");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/minatoStage",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==16){
		PlayEnvSE("noize");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		PlayEnvSE("noize");
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/OrbitalElevatorOut",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==17){
		RenderSettings.fog=false;//なんちゃって霧を解除
		PlayEnvSE("noize");
		nowMusic="";
		loopMusic="castle_defense";
		PlayEnvSE("noize");
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/OrbitalElevatorMain",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==18){
		RenderSettings.fog=false;//なんちゃって霧を解除
		PlayEnvSE("noize");
		nowMusic="";
		loopMusic="castle_defense";
		PlayEnvSE("noize");
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/last3",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==19){
		RenderSettings.fog=false;//なんちゃって霧を解除
		PlayEnvSE("jisin");
		nowMusic="last_bin";
		loopMusic="last";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/last3",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==320||mon_ID==420){
		RenderSettings.fog=false;
		PlayEnvSE("wind");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/Cave",typeof(GameObject))) as GameObject;}
		} else if(mon_ID==321||mon_ID==421){
		PlayEnvSE("wave");
		nowMusic="battle1_intro";
		loopMusic="battle1_loop";
		if(!eventBG){eventBG = Instantiate(Resources.Load("BG/RuinsShip",typeof(GameObject))) as GameObject;}
		} 

		// Player HP is raised to 1 so the battle never opens with a defeated player.
		if(data.hp<=0){data.hp=1;}

		BattleParam ();
		// Only the last decimal digit of the attribute picks the icon. For example, 23 gives
		// "Icon_zokusei3".
		btlZokuseiIcon.GetComponent<UISprite>().spriteName="Icon_zokusei"+(data.mon_Zokusei%10);

		// setMode 4 means data already holds a battle in progress. With a nonzero setNumber the
		// battle resumes straight into btnCom1_Click and yield break skips the card setup below.
		// With setNumber 0 it only replays the music and message before falling through to the
		// card setup.
		if(data.setMode==4){
			if(data.setNumber!=0){
			music =Resources.Load("Music/"+nowMusic,typeof(AudioClip))as AudioClip;
			AudioClip loopClip =Resources.Load("Music/"+loopMusic,typeof(AudioClip))as AudioClip;
			StartCoroutine(PlayAudioClip(music, loopClip, gameObject.transform.position, 1.0f, true,false));
			BtnOFF(btnCom[3]);
				// Only negative monster HP is raised to 1 before the command resumes.
				if(data.mon_hp<0){
				data.mon_hp=1;
				}
			btnCom1_Click();
			yield break;
			}else{
			music =Resources.Load("Music/"+nowMusic,typeof(AudioClip))as AudioClip;
			AudioClip loopClip =Resources.Load("Music/"+loopMusic,typeof(AudioClip))as AudioClip;
			StartCoroutine(PlayAudioClip(music, loopClip, gameObject.transform.position, 1.0f, true,false));
			Lbl_BattleMsg.text=data.mon_name+"正在交战！";
				yield return new WaitForSeconds(1.0f);
			}
		}else{

			// A fresh battle marks data as in battle (setMode 4, setNumber 0). Any later call to
			// BattleStart then takes the resume path above.
			data.setMode=4;
			data.setNumber=0;
			gameTime=99;

			SoundEffect= Resources.Load("Sound/battleIn",typeof(AudioClip))as AudioClip;
			StartCoroutine(PlayAudioClip(SoundEffect, null, gameObject.transform.position, 1.0f, false,true));
			StartCoroutine(WhiteIn(0.01f));
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(WhiteOut(0.5f));
				// At story flag 40 or below, the player starts each new battle at full HP.
				if(data.storyFlg<=40){data.hp=data.hpMax;}
				// Every temporary stat bonus, improvement, status counter and flag is zeroed for
				// both sides, so nothing carries over from an earlier fight. DataSave then stores
				// this clean state.
				data.mon_addAt=0;
				data.addAt=0;
				data.mon_addHpMax=0;
				data.addHpMax=0;
				data.mon_addSpeed=0;
				data.addSpeed=0;
				data.mon_addDf=0;
				data.addDf=0;

				data.mon_atImp=0;
				data.atImp=0;
				data.mon_gardImp=0;
				data.gardImp=0;
				data.mon_magicImp=0;
				data.magicImp=0;

				data.mon_hpCnt=0;
				data.hpCnt=0;
				
				data.mon_burnCnt=0;
				data.burnCnt=0;
				
				data.mon_sleepCnt=0;
				data.sleepCnt=0;
				data.mon_stanCnt=0;
				data.stanCnt=0;
				data.mon_illusionCnt=0;
				data.illusionCnt=0;
				data.mon_jumpCnt=0;
				data.jumpCnt=0;
				
				data.mon_poisonCnt=0;
				data.poisonCnt=0;

				data.mon_atRetFlg=0;
				data.atRetFlg=0;

			data.DataSave();

			Lbl_BattleMsg.text=data.mon_name+"发起了胜负！";
			
			yield return new WaitForSeconds(0.8f);

			// The music starts only after the 0.8 second pause that shows the opening message.
			music =Resources.Load("Music/"+nowMusic,typeof(AudioClip))as AudioClip;
			AudioClip loopClip =Resources.Load("Music/"+loopMusic,typeof(AudioClip))as AudioClip;
			StartCoroutine(PlayAudioClip(music, loopClip, gameObject.transform.position, 1.0f, true,false));
			yield return new WaitForSeconds(1.0f);
		}



		// The card hand is dealt only when the player is not stunned, asleep or jumping. Otherwise
		// the cards stay hidden.
		if(data.stanCnt==0 && data.sleepCnt==0 && data.jumpCnt==0){
			Time.timeScale=1.0f;
			objBattleSpeed.SetActiveRecursively(false);
			objBattleCardBG.collider.enabled=false;
			objBattleCard.SetActive(true);
			CardReset();
			objBtlCardProtect.SetActive(false);
		}else{
			objBattleCard.SetActive(false);
		}
		BtnON(btnCom[3]);

		yield return null;
	}

	//=============速さ判定==================
	IEnumerator SpeedFlg()
	{	
		objBattleCardBG.collider.enabled=true;
		// Effective speed is base plus bonus, and the player goes first only when strictly faster,
		// so ties go to the monster. For example, player 10+2 against monster 12+0 lets the
		// monster act first.
		if(data.speed+data.addSpeed>data.mon_speed+data.mon_addSpeed){

			// An action runs only when a command is set, its actor is alive and the player's
			// command is not 6. With setCom 6, neither side acts and the turn-end step is skipped.
			if(data.setCom!=0 && data.hp>0 && data.setCom!=6){
			// Battle_Logic is started, not awaited. The 1.5 second wait is what keeps the second
			// action from overlapping the first.
			StartCoroutine(Battle_Logic(true,data.setCom,(byte)data.setWaza));
			// The command is cleared and saved right after it starts, so the saved data no longer
			// holds it.
			data.setCom=0;
			data.DataSave();
			yield return new WaitForSeconds(1.5f);
			}
	
			// The monster's check also tests the player's setCom. By this point it was either
			// cleared above or was already not 6.
			if(data.mon_setCom!=0 && data.mon_hp>0 && data.setCom!=6){
			StartCoroutine(Battle_Logic(false,data.mon_setCom,(byte)data.mon_setWaza));
			data.mon_setCom=0;
			data.DataSave();
			}
		}else{
			if(data.mon_setCom!=0 && data.mon_hp>0 && data.setCom!=6){
			StartCoroutine(Battle_Logic(false,data.mon_setCom,(byte)data.mon_setWaza));
			data.mon_setCom=0;
			data.DataSave();
			yield return new WaitForSeconds(1.5f);
			}
	
			if(data.setCom!=0 && data.hp>0 && data.setCom!=6){
			StartCoroutine(Battle_Logic(true,data.setCom,(byte)data.setWaza));
			data.setCom=0;
			data.DataSave();
			}
		}
		// This wait gives the last action time to play out before the HP check. The turn-end logic
		// runs only if both sides are still alive and setCom is not 6.
		yield return new WaitForSeconds(1.5f);
		if(data.hp<=0 || data.mon_hp<=0 || data.setCom==6){
		
		}else{
		StartCoroutine(Battle_TurnEndLogic());
		yield return null;
		}
	}

	IEnumerator BattleCardOut (int number,GameObject objCard) {

		float step=0.01f;
		
		// The slot index is mirrored, so input 0 starts farthest left and input 3 starts at the
		// right. For example, input 0 gives x = 145 - 3*72.2 = -71.6, and input 3 gives x = 145.
		number=3-number;
		
		// t advances by 0.6 * deltaTime per frame, so the slide takes about 1.67 scaled seconds
		// whatever the frame rate.
		for(float t = 0; t < 1.0f; t += step * 60 * Time.deltaTime){
	
			// X moves linearly from the slot position to 0 while the card spins 640 degrees about
			// the vertical axis. Y is kept and Z is pinned at -10.
			objCard.transform.localPosition=new Vector3((1.0f-t)*(145-(number*72.2f)),objCard.transform.localPosition.y,-10.0f);
			objCard.transform.localRotation = Quaternion.AngleAxis(640.0f*t, Vector3.up);
			
			yield return null;
		}
		// The loop stops just short of t = 1, so the card is snapped to x 0 with zero rotation.
		// 640 degrees is not a whole turn, so without this snap it would end tilted.
		objCard.transform.localPosition=new Vector3(0.0f,objCard.transform.localPosition.y,-10.0f);
		objCard.transform.localRotation = Quaternion.AngleAxis(0.0f, Vector3.up);
		yield return null;
	}
}
