/*
 * Resolves the end of a battle round for this MonoBehaviour partial class. BattleEnd gives 1 once
 * either side's HP is at or below zero or data.setCom is 6, and 0 otherwise. BattleParam redraws
 * the player HP label and the monster HP slider. BattleJudgment, a coroutine, clamps HP and
 * redraws, then takes one of three paths: a revive that spends item 23, defeat or surrender
 * returning to the main scene, or victory with kill counts, item drops and a next scene chosen by
 * data.mon_ID; it saves through data.DataSave at several points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 168
#pragma warning disable 219
public partial class GameMain : MonoBehaviour {

	public virtual int BattleEnd()
	{
		// Checks HP first and setCom second, so a setCom of 6 ends the battle even while both
		// sides still have HP.
		return (data.hp > 0 && data.mon_hp > 0 ? (data.setCom != 6 ? 0 : 1) : 1);
	}

	public virtual void  BattleParam( )
	{
		// The maximum shown is hpMax plus addHpMax, while the slider uses the monster's
		// current-to-maximum HP ratio.
		Lbl_BattleSta.text = data.dragonName + "\nHP:" + data.hp + "/" + (data.hpMax + data.addHpMax);
		((UISlider)btlSlide.GetComponentInChildren (typeof(UISlider))).sliderValue = UnityScript.Lang.UnityBuiltins.parseFloat((1f * data.mon_hp) / data.mon_hpMax);
	}

	public virtual IEnumerator  BattleJudgment ( )
	{
		GameObject healEffect = null;
		TweenScale resultScale = null;
		TweenAlpha resultAlpha = null;
		int rnd = 0;
		int ret = 0;
		// Clamping before BattleParam keeps the label from showing negative HP.
		if (data.hp <= 0) {
			data.hp = 0;
		}
		BattleParam ();
		// A setCom of 6 is the surrender case, as the message set further down shows; it shares
		// the defeat steps but never uses the revive item.
		if (data.hp <= 0 || data.setCom == 6) {
			ret = CheakItem (23);
			if (data.setCom != 6 && (ret >= 1)) {
				healEffect = (GameObject)Instantiate ((GameObject)Resources.Load ("Effect/Heal2", typeof(GameObject)));
				((Transform)healEffect.GetComponent (typeof(Transform))).parent = objMyEffectPosition;
				healEffect.transform.localPosition = new Vector3 ((float)0, (float)0, (float)0);
				LostItem (23, 1);
				// Revival restores a third of hpMax with integer division, so hpMax 20 gives 6;
				// hpMax 2 gives 0, which the next check raises to 1.
				data.hp = data.hpMax / 3;
				if (data.hp <= 1) {
					data.hp = 1;
				}
				Lbl_BattleMsg.text = data.dragonName + "用尽了力气\n";
				SoundEffect = (AudioClip)Resources.Load ("Sound/kaifuku", typeof(AudioClip));
				StartCoroutine (PlayAudioClip (SoundEffect, null, base.transform.position, 1, false, true));
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + "不过，复活之玉闪闪发亮，给" + data.dragonName + "注入了力量！\n";
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "复活了，复活之玉粉碎了…\n";
				yield return new WaitForSeconds (1.5f);
				BattleParam ();
				// Ends the coroutine here, so none of the defeat steps below run and data.mp and
				// the cameras are left unchanged.
				yield break;
			}
			objBattleSpeed.SetActiveRecursively (false);
			objBattleCardBG.collider.enabled = false;
			Time.timeScale = 1f;
			// Defeat clears data.mp, which also resets the win streak counted for monster 414
			// further down.
			data.mp = 0;
			mainSceneflg = true;
			data.setMode = 0;
			data.setNumber = 0;
			data.atImp = 9;
			data.magicImp = 9;
			data.gardImp = 9;
			BtnOFF (btnCom [3]);
			data.DataSave ();
			objBtlCardProtect.SetActive (true);
			objBattleCard.SetActive (false);
			if (data.setCom == 6) {
				Lbl_BattleMsg.text = data.dragonName + "投降了\n";
			} else {
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "用尽了力气\n";
			}
			nowMusic = "gameover";
			music = (AudioClip)Resources.Load ("Music/gameover", typeof(AudioClip));
			StartCoroutine (PlayAudioClip (music, null, base.transform.position, 1, true, false));
			// The main-scene text state is restored only when systemTextFlg is 0.
			if (systemTextFlg == 0) {
				setText = orignalText;
				messageCount = mainMsgCnt;
				iventWait = mainIventWait;
			}
			// Waits 1 second, starts a 4 second fade, then waits 6 seconds, so the fade finishes
			// before the cameras are swapped.
			yield return new WaitForSeconds ((float)1);
			StartCoroutine (FadeIn ((float)4));
			yield return new WaitForSeconds ((float)6);
			if (eventBG) {
				Destroy (eventBG);
			}
			objBattleCamera.SetActive (false);
			objRootCamera.SetActive (true);
			Destroy (insSubDragon, (float)0);
			StartCoroutine (FadeOut ((float)1));
			mainSceneflg = false;
			// Specific storyFlg values pick a matching Etc_massage index; any other value uses 0.
			if (data.storyFlg == 30) {
				Etc_massage (1);
			} else if (data.storyFlg == 35) {
				Etc_massage (5);
			} else if (data.storyFlg == 110) {
				Etc_massage (10);
			} else if (data.storyFlg == 130) {
				Etc_massage (11);
			} else if (data.storyFlg == 170) {
				Etc_massage (12);
			} else if (data.storyFlg == 371) {
				Etc_massage (15);
			} else if (data.storyFlg == 551) {
				Etc_massage (17);
			} else if (data.storyFlg == 650) {
				Etc_massage (16);
			} else if (data.storyFlg == 310) {
				Etc_massage (14);
			} else {
				Etc_massage (0);
			}
			// Lifts HP to 1 before saving so the player does not resume at zero.
			if (data.hp <= 0) {
				data.hp = 1;
			}
			data.DataSave ();
			StartCoroutine (StartMain ());
		} else if (data.mon_hp <= 0) {
			objBattleSpeed.SetActiveRecursively (false);
			objBattleCardBG.collider.enabled = false;
			Time.timeScale = 1f;
			storyStopflg = true;
			mainSceneflg = true;
			data.setMode = 0;
			data.setNumber = 0;
			data.atImp = 9;
			data.magicImp = 9;
			data.gardImp = 9;
			BtnOFF (btnCom [3]);
			data.DataSave ();
			Lbl_BattleMsg.text = data.mon_name + "被打倒了！\n";
			Destroy (insSubDragon, (float)0);
			yield return new WaitForSeconds (0.5f);
			if (data.storyFlg <= 40) {
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + "HP全部回复了！\n";
				Lbl_BattleSta.text = data.dragonName + "\nHP:" + data.hpMax + "/" + data.hpMax;
				data.hp = data.hpMax;
			}
			nowMusic = "The-Win_F";
			music = (AudioClip)Resources.Load ("Music/The-Win_F", typeof(AudioClip));
			StartCoroutine (PlayAudioClip (music, null, base.transform.position, 1, true, false));
			yield return new WaitForSeconds ((float)1);
			// Folds the ID by subtracting 300, 200 and 100, each at most once: 414 becomes 14, 215
			// becomes 5, and IDs 6, 7, 10, 15 and 17 then share slots 1, 2 and 5.
			ret = data.mon_ID;
			if (ret >= 300) {
				ret -= 300;
			}
			if (ret >= 200) {
				ret -= 200;
			}
			if (ret >= 100) {
				ret -= 100;
			}
			if (ret == 6) {
				ret = 1;
			}
			if (ret == 7) {
				ret = 2;
			}
			if (ret == 10) {
				ret = 5;
			}
			if (ret == 15) {
				ret = 5;
			}
			if (ret == 17) {
				ret = 5;
			}
			// The kill counter stops at 99999.
			data.killCnt [ret] += ((data.killCnt [ret] < 99999) ? 1 : 0);
			if (data.storyFlg >= 700 && ret == 20) {
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + "总共获胜" + ((int)data.killCnt [ret]) + "次" + "　拉基尔变得更强了\n";
				// Shows the wins left until the next multiple of 100, so 230 wins gives 70.
				if ((data.killCnt [ret] % 100) != 0) {
					Lbl_BattleMsg.text = Lbl_BattleMsg.text + "再赢" + ((int)(100 - data.killCnt [ret] % 100)) + "次，就给你好东西。\n";
				}
			}
			// The running total is shown only for folded IDs up to 17 and never for 414 or 415.
			if (data.mon_ID != 414 && data.mon_ID != 415 && ret <= 17) {
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + "\n总共获胜" + ((int)data.killCnt [ret]) + "次！\n";
			}
			// When mon_getItem is 900 or more, drops are skipped but the data is still saved.
			if (data.mon_getItem < 900) {
				if (ret == 20) {
					if ((data.killCnt [ret] % 100) == 0) {
						GetItem (30, 1);
						objBtlResult.SetActive (true);
						icoBtlResult.spriteName = "IconItem30";
					}
				} else if (data.mon_ID == 114) {
					// Random.Range(0, 10) returns 0 to 9, so item 8 drops 8 times in 10 and item
					// 23 otherwise.
					if (Random.Range (0, 10) < 8) {
						GetItem (8, 1);
						objBtlResult.SetActive (true);
						icoBtlResult.spriteName = "IconItem8";
					} else {
						GetItem (23, 1);
						objBtlResult.SetActive (true);
						icoBtlResult.spriteName = "IconItem23";
					}
				} else if (Random.Range (0, 2) >= 1) {
					if (data.mon_ID <= 5 || (data.mon_ID >= 100 && data.mon_ID <= 105)) {
						// Random.Range(7, 12) returns 7 to 11; a roll of 8 is replaced by item 27
						// or 28 on a second coin flip.
						rnd = Random.Range (7, 12);
						if (rnd == 8) {
							if (Random.Range (0, 2) >= 1) {
								rnd = 27;
							} else {
								rnd = 28;
							}
						}
					} else if (Random.Range (0, 2) >= 1) {
						rnd = 27;
					} else {
						rnd = 28;
					}
					GetItem (rnd, 1);
					objBtlResult.SetActive (true);
					icoBtlResult.spriteName = "IconItem" + rnd;
				} else {
					print ("获得道具:" + data.mon_getItem);
					GetItem (data.mon_getItem, 1);
					objBtlResult.SetActive (true);
					icoBtlResult.spriteName = "IconItem" + data.mon_getItem;
				}
				data.DataSave ();
				// Both tweens are reset before playing so the result icon animates again on every
				// win.
				resultScale = (TweenScale)objBtlResult.GetComponent (typeof(TweenScale));
				resultScale.Reset ();
				resultScale.Play (true);
				resultAlpha = (TweenAlpha)objBtlResult.GetComponent (typeof(TweenAlpha));
				resultAlpha.Reset ();
				resultAlpha.Play (true);
			} else {
				data.DataSave ();
			}
			yield return new WaitForSeconds ((float)1);
			StartCoroutine (FadeIn ((float)2));
			yield return new WaitForSeconds ((float)3);
			objBattleCamera.SetActive (false);
			if (data.mon_ID != 414 && eventBG) {
				Destroy (eventBG);
			}
			// The next scene is chosen by the unfolded monster ID.
			if (data.mon_ID == 11) {
				data.storyFlg = data.storyFlg + 1;
				setText = orignalText;
				messageCount = mainMsgCnt;
				iventWait = mainIventWait;
				objRootCamera.SetActive (true);
				mainSceneflg = false;
				if (eventBG) {
					Destroy (eventBG);
				}
				StartCoroutine (StartMain ());
				StartCoroutine (FadeOut (2.5f));
			} else if (data.mon_ID == 414) {
				// data.mp counts wins against monster 414; at 10 it sets bit 0x10000000 in
				// turnPoint, clears the count and returns to the map.
				data.mp = data.mp + 1;
				if (data.mp >= 10) {
					data.turnPoint = data.turnPoint | 0x10000000;
					data.mp = 0;
					if (systemTextFlg == 0) {
						setText = orignalText;
						messageCount = mainMsgCnt;
						iventWait = mainIventWait;
					}
					if (eventBG) {
						Destroy (eventBG);
					}
					StartCoroutine (Map_Init ());
					StartCoroutine (FadeOut ((float)1));
					yield break;
				} else {
					StartCoroutine (FadeOut ((float)1));
					// Otherwise it reloads monster 14 and starts the next battle right away.
					MonsterDataSet (data.mon_ID - 400);
					StartCoroutine (btnBattle_click ());
				}
			} else if (data.mon_ID < 100 || (data.mon_ID > 300 && data.mon_ID < 400)) {
				data.storyFlg = data.storyFlg + 1;
				mainSceneflg = false;
				StartCoroutine (Ivent_Click ());
				StartCoroutine (FadeOut (2.5f));
			} else if (data.mon_ID >= 200 && data.mon_ID <= 299) {
				data.storyFlg = data.storyFlg + 1;
				mainSceneflg = false;
				StartCoroutine (Ivent_Click ());
				StartCoroutine (FadeOut (2.5f));
			} else {
				if (systemTextFlg == 0) {
					setText = orignalText;
					messageCount = mainMsgCnt;
					iventWait = mainIventWait;
				}
				// Any other ID returns to the map without changing storyFlg.
				StartCoroutine (Map_Init ());
				StartCoroutine (FadeOut ((float)1));
			}
		}
	}
}
