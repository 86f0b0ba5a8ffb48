/*
 * Drives the Mogura minigame, the shop, and the item and status screens, plus two battle command
 * buttons, all through shared fields on data and on this class. btnMogura_Click enters the
 * minigame screen, swapping cameras and setting gameTime to 99. Each run of Mogura_Main then
 * lowers data.count once per accumulated second and spawns a target every 0.4 seconds while
 * data.setNumber is nonzero. When data.count reaches zero, Mogura_Main turns DataSys.moguCnt into
 * items through GetItem. rockFlg holds off other handlers during the 0.41 second MaskInOut
 * transitions, and the list screens fill prebuilt entries whose ItemList.objNumber picks the data
 * index shown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

public partial class GameMain : MonoBehaviour {
	/// <summary>
	/// Battle command button: EnemyAI returns a pair, with index 0 as the enemy command and index 1
	/// as its waza, which is stored beside the player's command 4 (waza 0) before Battle_Com_Action
	/// runs. data.setNumber is also written here, the same field the minigame reads.
	/// </summary>
	public virtual void btnCom5_Click(){
		int[] enemyAction = new int[2];
		enemyAction = EnemyAI();
		data.setNumber = 4;
		data.setCom = 4;
		data.setWaza = 0;
		data.mon_setCom = enemyAction[0];
		data.mon_setWaza = enemyAction[1];
		StartCoroutine_Auto(Battle_Com_Action());
	}

	/// <summary>
	/// Same as btnCom5_Click, but with player command and setNumber 5.
	/// </summary>
	public virtual void btnCom6_Click(){
		int[] enemyAction = new int[2];
		enemyAction = EnemyAI();
		data.setNumber = 5;
		data.setCom = 5;
		data.setWaza = 0;
		data.mon_setCom = enemyAction[0];
		data.mon_setWaza = enemyAction[1];
		StartCoroutine_Auto(Battle_Com_Action());
	}

	/// <summary>
	/// Each run adds one Time.deltaTime to gameTime and cntTime, so the timers only advance as
	/// often as this coroutine is started. The first block handles the one-second countdown and
	/// round end. The second spawns one target per 0.4 seconds and keeps its own coroutine alive
	/// until that target is destroyed.
	/// </summary>
	public virtual IEnumerator Mogura_Main(){
		bool occupied = true;
		int i;
		i = 0;
		int j;
		j = 0;
		GameObject objTemp = null;
		int rnd;
		rnd = 0;
		byte gamemod;
		gamemod = 0;
		gameTime += Time.deltaTime;
		cntTime += Time.deltaTime;
		// Fires once gameTime reaches one second. btnMogura_Click sets gameTime to 99 so the first
		// run fires at once.
		if (!(gameTime < 1f)) {
			gameTime = 0;
			if (data.setNumber >= 1) {
				data.count = data.count-1;
				if (data.count <= 0) {
					lblMoguraDoc.text = "[ff8500]结束!![-]";
					Time.timeScale = 1f;
					lblMoguraCnt.text = string.Empty;
					// The save data is reloaded before setNumber is cleared and saved, so the
					// stored record no longer marks a round as running.
					data.DataLoad();
					gamemod = (byte)data.setNumber;
					data.setNumber = 0;
					data.DataSave();
					yield return new WaitForSeconds(0.5f);
					// Each start button comes back only if the gold covers that mode's fee,
					// matching the checks in btnMogura_Click.
					if (data.Gold >= data.mogPlayMoney) {
						BtnON(btnMoguraStart);
					}
					if (data.Gold >= data.mogPlayMoney2) {
						BtnON(btnMoguraStart2);
					}
					BtnON(btnMoguraBack);
					lblMoguraDoc.text = string.Empty;
					objMoguraResultWindow.SetActive(true);
					for (i = 0; i < data.musiMax; i += 1) {
						// This loop may write slot 5 as well; the lines below overwrite it with
						// the miss text, so they must come after it.
						lblMoguraResultKazu[i].text = RuntimeServices.op_Addition("x ", DataSys.moguCnt[i]);
					}
					if (DataSys.moguCnt[5] != 0) {
						lblMoguraResultKazu[5].text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff0000]x ", DataSys.moguCnt[5]), "[-]减分!");
					} else {
						lblMoguraResultKazu[5].text = "无失误";
					}
					yield return new WaitForSeconds(1.5f);
					// Each miss takes one from a random slot, clamped at zero. For example,
					// moguCnt[5] = 2 removes one from two random draws, which may be the same slot
					// twice. Random.Range(0, musiMax-1) on ints yields 0 through musiMax-2.
					if (DataSys.moguCnt[5] != 0) {
						SoundEffect = (AudioClip)(object)Resources.Load("Sound/A1_20301", typeof(AudioClip));
						StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
						for (i = 0; i < DataSys.moguCnt[5]; i += 1) {
							rnd = UnityEngine.Random.Range(0, data.musiMax-1);
							DataSys.moguCnt[rnd] = DataSys.moguCnt[rnd]-1;
							if (DataSys.moguCnt[rnd] < 0) {
								DataSys.moguCnt[rnd] = 0;
							}
							lblMoguraResultKazu[rnd].text = RuntimeServices.op_Addition("x ", DataSys.moguCnt[rnd]);
						}
						lblMoguraResultKazu[5].text = RuntimeServices.op_Addition("x ", 0);
						DataSys.moguCnt[5] = 0;
					} else {
						SoundEffect = (AudioClip)(object)Resources.Load("Sound/up", typeof(AudioClip));
						StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
						rnd = UnityEngine.Random.Range(0, data.musiMax-1);
						DataSys.moguCnt[rnd] = DataSys.moguCnt[rnd]+1;
						lblMoguraResultKazu[rnd].text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[44ff55]x ", DataSys.moguCnt[rnd]), "[-]");
						lblMoguraResultKazu[5].text = "[44ff55]得到奖励![-]";
					}
					// Every slot is passed to GetItem before it is zeroed; the miss slot 5 is
					// already 0 here, so misses pay nothing. The counts must be turned into items
					// before they are cleared, so this order matters.
					for (i = 0; i < data.musiMax; i += 1) {
						GetItem(i, DataSys.moguCnt[i]);
						DataSys.moguCnt[i] = 0;
					}
					DataSys.moguCnt[0] = 0;
					data.DataSave();
					yield return new WaitForSeconds(3);
					objMoguraResultWindow.SetActive(false);
				} else {
					// Mode 1 warns over the last 3 seconds and other modes over the last 5. For
					// example, count 4 shows the warning only when setNumber is not 1.
					lblMoguraCnt.text = RuntimeServices.op_Addition("剩余时间:", data.count);
					if (data.setNumber == 1) {
						if (data.count <= 3 && data.count > 0) {
							lblMoguraDoc.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff8500]距离结束还有 ", data.count), string.Empty);
						}
					} else {
						if (data.count <= 5 && data.count > 0) {
							lblMoguraDoc.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff8500]距离结束还有 ", data.count), string.Empty);
						}
					}
				}
			}
		}
		// Spawning needs both the 0.4 second timer and a round in progress. cntTime is reset
		// before the yields below, so later runs can spawn into other holes while this target is
		// still out.
		if (!(cntTime < 0.4f) && data.setNumber != 0) {
			cntTime = 0;
			// Unity's object-to-bool test treats a missing or destroyed first hole as false, which
			// ends this run before anything spawns.
			if (!holeObj[0]) {
				yield break;
			}
			while (true) {
				// Random.Range(0, 9) gives 0 through 8, so holeObj and HoleOccupied need at least
				// nine entries. The loop retries until it draws a hole not marked occupied.
				i = UnityEngine.Random.Range(0, 9);
				if (HoleOccupied[i] != occupied) {
					break;
				}
			}
			// The hole is marked before the first yield, so other runs cannot pick it while this
			// target is alive, and it is released only after Destroy.
			HoleOccupied[i] = true;
			rnd = UnityEngine.Random.Range(0, data.musiMax);
			// Any of the musiMax prefabs can spawn, unlike the result bonus draws above.
			objTemp = (GameObject)Instantiate(data.moguObj[rnd], new Vector3(0, 0, 0), Quaternion.identity);
			objTemp.GetComponent<Transform>().parent = holeObj[i].GetComponent<Transform>();
			objTemp.transform.localRotation = Quaternion.Euler(0, 0, 0);
			objTemp.transform.localPosition = new Vector3(0, 0, 0);
			objTemp.transform.localScale = new Vector3(1, 1, 1);
			// Timeline: the target stays up for 1 second, plays "end", and after 0.5 seconds more
			// loses its collider and shrinks to 0.01 scale. It is then destroyed after another
			// second, about 2.5 seconds in total.
			yield return new WaitForSeconds(1f);
			objTemp.GetComponent<Animation>().Play("end");
			yield return new WaitForSeconds(0.5f);
			objTemp.collider.enabled = false;
			objTemp.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			yield return new WaitForSeconds(1);
			Destroy(objTemp);
			HoleOccupied[i] = false;
		}
	}

	/// <summary>
	/// Opens the minigame screen. rockFlg is set for the 0.41 second mask transition, so repeated
	/// clicks during it are ignored.
	/// </summary>
	public virtual IEnumerator btnMogura_Click(){
		TweenScale ef;
		TweenAlpha ef2;
		if (rockFlg) {
			yield break;
		}
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		rockFlg = true;
		MaskInOut();
		yield return new WaitForSeconds(0.41f);
		rockFlg = false;
		((TapUnko)(object)gameObject.GetComponent(typeof(TapUnko))).enabled = false;
		objMoguraCamera.SetActive(true);
		objMoguraResultWindow.SetActive(false);
		objRootCamera.SetActive(false);
		objMogUse.SetActive(true);
		// A round already in progress is resumed, with all three buttons locked. Mode 2 runs at
		// 1.5x time scale, which Mogura_Main sets back to 1 when the round ends.
		if (data.setNumber >= 1) {
			objMogUse.SetActive(false);
			BtnOFF(btnMoguraStart);
			BtnOFF(btnMoguraStart2);
			BtnOFF(btnMoguraBack);
			if (data.setNumber == 2) {
				Time.timeScale = 1.5f;
			}
		} else {
			// With no round running, each start button is disabled when gold is below that mode's
			// fee, and the fee notice tweens are restarted from their start.
			if (data.Gold < data.mogPlayMoney) {
				BtnOFF(btnMoguraStart);
				objMogUse.SetActive(true);
				LblMogUse.text = "玩小游戏需要\n至少10硬币";
				ef = (TweenScale)(object)objMogUse.GetComponent(typeof(TweenScale));
				ef.Reset();
				ef.Play(true);
				ef2 = (TweenAlpha)(object)objMogUse.GetComponent(typeof(TweenAlpha));
				ef2.Reset();
				ef2.Play(true);
			}
			if (data.Gold < data.mogPlayMoney2) {
				BtnOFF(btnMoguraStart2);
			}
		}
		// gameTime = 99 makes the next Mogura_Main run pass its one-second check at once. holeObj
		// is refreshed from the "Hole" tag after the minigame camera is active.
		data.setMode = 2;
		gameTime = 99;
		data.DataSave();
		lblMoguraDoc.text = string.Empty;
		holeObj = GameObject.FindGameObjectsWithTag("Hole");
		btnSoundEffects();
		nowMusic = homeMusic;
		music = (AudioClip)(object)Resources.Load(RuntimeServices.op_Addition("Music/", nowMusic), typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(null, music, transform.position, 1, true, false));
		PlayEnvSE("musi");
		lblGold = (UILabel)(object)GameObject.Find("Lbl_coin").GetComponent(typeof(UILabel));
		StartCoroutine_Auto(ParamOutput());
	}

	/// <summary>
	/// These handlers return the enumerator of a generator object, which acts as the coroutine
	/// body.
	/// </summary>
	public virtual IEnumerator btnMoguraStart_Click(){
		return new BtnMoguraStartClickGenerator(this).GetEnumerator();
	}

	public virtual IEnumerator btnMoguraStart2_Click(){
		return new BtnMoguraStart2ClickGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Leaves only when no round is running (setNumber 0). It restores the main camera and TapUnko,
	/// sets setMode back to 0 and restarts StartMain.
	/// </summary>
	public virtual IEnumerator btnMoguraBack_Click(){
		if (rockFlg) {
			yield break;
		}
		if (data.setNumber == 0) {
			rockFlg = true;
			SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
			StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
			MaskInOut();
			yield return new WaitForSeconds(0.41f);
			rockFlg = false;
			BtnON(btnMoguraStart);
			BtnON(btnMoguraStart2);
			lblMoguraCnt.text = string.Empty;
			data.setMode = 0;
			data.setNumber = 0;
			objMoguraCamera.SetActive(false);
			objRootCamera.SetActive(true);
			((TapUnko)(object)gameObject.GetComponent(typeof(TapUnko))).enabled = true;
			lblGold = (UILabel)(object)GameObject.Find("Lbl_coin").GetComponent(typeof(UILabel));
			StartCoroutine_Auto(StartMain());
		}
	}

	public virtual IEnumerator btnShop_Click(){
		return new BtnShopClickGenerator(this).GetEnumerator();
	}

	public virtual IEnumerator btnShopBack_Click(){
		return new BtnShopBackClickGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Entries whose first material amount is zero are hidden. Visible ones are stacked 150 units
	/// apart by their count of visible entries, so hidden ones leave no gap. For example, if entry
	/// 1 of 0..2 is hidden, entry 2 sits at y = -150.
	/// </summary>
	public virtual void ShopPrint(){
		int i;
		i = 0;
		int j;
		j = 0;
		int no;
		no = 0;
		string t = null;
		for (i = 0; i < shopList.Length; i += 1) {
			no = ((ItemList)(object)shopList[i].GetComponent(typeof(ItemList))).objNumber;
			if (data.shop[no].materialKazu[0] == 0) {
				shopList[i].SetActive(false);
				continue;
			}
			shopList[i].SetActive(true);
			shopList[i].transform.localPosition = new Vector3(0, -j * 150, 0);
			((UISprite)(object)shopList[i].transform.Find("Sprite (IconItem00)").GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("IconItem", no);
			// itemType 1 and 2 have their own labels; every other value gets the third label.
			if (data.itemType[no] == 1) {
				t = "永久";
			} else if (data.itemType[no] == 2) {
				t = "次数消费";
			} else {
				t = "消费";
			}
			((UILabel)(object)shopList[i].transform.Find("Lbl_type").GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[", t), "]");
			((UILabel)(object)shopList[i].transform.Find("Lbl_kazu").GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("持有数:", CheakItem(no));
			((UILabel)(object)shopList[i].transform.Find("Lbl_Name").GetComponent(typeof(UILabel))).text = data.itemName[no];
			((UILabel)(object)shopList[i].transform.Find("Lbl_Doc").GetComponent(typeof(UILabel))).text = data.itemDoc[no];
			j += 1;
		}
	}

	/// <summary>
	/// Fills the purchase window for item btnNo in three columns: material names, required amounts
	/// and held amounts. Held amounts are shown in red when short. OK buttons are enabled only when
	/// all three material slots pass.
	/// </summary>
	public virtual void ItemBuyClick(int btnNo){
		int i;
		i = 0;
		int no;
		no = 0;
		UILabel _lbl_material;
		_lbl_material = null;
		GameObject _objShopIcon;
		_objShopIcon = null;
		if (rockFlg) {
			return;
		}
		objShopResultWindow.SetActive(true);
		((UISprite)(object)objShopResultWindow.transform.Find("Icon").GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("IconItem", btnNo);
		((UILabel)(object)objShopResultWindow.transform.Find("Lbl_title").GetComponent(typeof(UILabel))).text = data.itemName[btnNo];
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		_lbl_material = (UILabel)(object)objShopResultWindow.transform.Find("Lbl_material").GetComponent(typeof(UILabel));
		_lbl_material.text = string.Empty;
		for (i = 0; i < 3; i += 1) {
			// Material ID 26 is checked against data.Gold rather than CheakItem, so it acts as the
			// gold cost. Its name line is added even when its amount is zero, while other slots
			// need an amount above zero.
			if (data.shop[btnNo].materialID[i] == 26) {
				_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, "硬币\n");
			} else {
				if (data.shop[btnNo].materialKazu[i] > 0) {
					_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(data.itemName[data.shop[btnNo].materialID[i]], "\n"));
				}
			}
		}
		_lbl_material = (UILabel)(object)objShopResultWindow.transform.Find("Lbl_Targetkazu").GetComponent(typeof(UILabel));
		_lbl_material.text = string.Empty;
		for (i = 0; i < 3; i += 1) {
			if (data.shop[btnNo].materialKazu[i] > 0) {
				_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(data.shop[btnNo].materialKazu[i], "\n"));
			}
		}
		_lbl_material = (UILabel)(object)objShopResultWindow.transform.Find("Lbl_Getkazu").GetComponent(typeof(UILabel));
		_lbl_material.text = string.Empty;
		for (i = 0; i < 3; i += 1) {
			if (data.shop[btnNo].materialID[i] == 26) {
				if (data.shop[btnNo].materialKazu[i] <= data.Gold) {
					_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(data.Gold, "\n"));
				} else {
					_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("[FF0000]", data.Gold), "[-]\n"));
				}
			} else {
				if (data.shop[btnNo].materialKazu[i] > 0) {
					if (data.shop[btnNo].materialKazu[i] <= CheakItem(data.shop[btnNo].materialID[i])) {
						_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(CheakItem(data.shop[btnNo].materialID[i]), "\n"));
					} else {
						_lbl_material.text = RuntimeServices.op_Addition(_lbl_material.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("[FF0000]", CheakItem(data.shop[btnNo].materialID[i])), "[-]\n"));
					}
				}
			}
		}
		// no counts satisfied slots. A non-26 slot with amount 0 passes whenever CheakItem returns
		// 0 or more, so unused slots do not block a purchase.
		for (i = 0; i < 3; i += 1) {
			if (data.shop[btnNo].materialID[i] == 26) {
				if (data.shop[btnNo].materialKazu[i] <= data.Gold) {
					no += 1;
				}
			} else {
				// Holding 999 or more of the item being bought stops counting at the first non-26
				// slot. Unless all three slots are ID 26, no then stays under 3 and both buy
				// buttons stay off.
				if (CheakItem(btnNo) >= 999) {
					break;
				}
				if (data.shop[btnNo].materialKazu[i] <= CheakItem(data.shop[btnNo].materialID[i])) {
					no += 1;
				}
			}
		}
		if (no >= 3) {
			BtnON(btnShopOK);
			BtnON(btnAllShopOK);
		} else {
			BtnOFF(btnShopOK);
			BtnOFF(btnAllShopOK);
		}
		// The selected shop index is kept in buyItem after the window is filled.
		buyItem = (byte)btnNo;
	}

	public virtual void ItemBuyWindowOpen(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemBuyWindow.SetActive(true);
	}

	public virtual void ItemBuyWindowCancel(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemBuyWindow.SetActive(false);
	}

	/// <summary>
	/// Confirming this window starts AllItemBuyRun; ItemBuyRun is not started from here.
	/// </summary>
	public virtual void ItemBuyWindowOK(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemBuyWindow.SetActive(false);
		StartCoroutine_Auto(AllItemBuyRun());
	}

	public virtual IEnumerator AllItemBuyRun(){
		return new AllItemBuyRunGenerator(this).GetEnumerator();
	}

	public virtual IEnumerator ItemBuyRun(){
		return new ItemBuyRunGenerator(this).GetEnumerator();
	}

	public virtual void ItemBuyChancelClick(){
		if (rockFlg) {
			return;
		}
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objShopResultWindow.SetActive(false);
	}

	public virtual IEnumerator btnAction_Click(){
		return new BtnActionClickGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Each entry's objNumber is an inventory slot: itemKazu[no] gives the held count, and item[no]
	/// gives the item ID used for icon, type, name and text. Unlike ShopPrint, visible entries keep
	/// their positions.
	/// </summary>
	public virtual void ItemPrint(){
		int i;
		i = 0;
		int j;
		j = 0;
		int no;
		no = 0;
		string t = null;
		int syuzoku;
		syuzoku = 0;
		int wazaNo;
		wazaNo = 0;
		for (i = 0; i < list.Length; i += 1) {
			no = ((ItemList)(object)list[i].GetComponent(typeof(ItemList))).objNumber;
			if (data.itemKazu[no] == 0) {
				list[i].SetActive(false);
				continue;
			}
			list[i].SetActive(true);
			((UISprite)(object)list[i].transform.Find("Sprite (IconItem00)").GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("IconItem", data.item[no]);
			if (data.itemType[data.item[no]] == 1) {
				t = "永久";
			} else if (data.itemType[data.item[no]] == 2) {
				t = "次数消费";
			} else {
				t = "消费";
			}
			((UILabel)(object)list[i].transform.Find("Lbl_type").GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[", t), "]");
			((UILabel)(object)list[i].transform.Find("Lbl_kazu").GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("持有数:", data.itemKazu[no]);
			((UILabel)(object)list[i].transform.Find("Lbl_Name").GetComponent(typeof(UILabel))).text = data.itemName[data.item[no]];
			((UILabel)(object)list[i].transform.Find("Lbl_Doc").GetComponent(typeof(UILabel))).text = data.itemDoc[data.item[no]];
		}
		for (i = 0; i < zokuseiSlide.Length; i += 1) {
			((UISlider)zokuseiSlide[i].GetComponentInChildren(typeof(UISlider))).sliderValue = (float)data.zokusei[i] / (UnityScript.Lang.UnityBuiltins.parseFloat(data.zokuseiMax));
			Lbl_zokuseiSlide[i].text = RuntimeServices.op_Addition(string.Empty, data.zokusei[i]);
		}
		// The caps are written back into data, not only applied to the labels.
		if (data.hpMax > 99999) {
			data.hpMax = 99999;
		}
		if (data.hp > 99999) {
			data.hp = 99999;
		}
		if (data.at > 99999) {
			data.at = 99999;
		}
		if (data.df > 99999) {
			data.df = 99999;
		}
		if (data.speed > 99999) {
			data.speed = 99999;
		}
		// The last digit of nowBodyID picks the element and the tens digit the stage. IDs 6 and 16
		// have their own entries, and IDs not listed leave both labels unchanged.
		switch (((int)(data.nowBodyID))) {
		case 0:
		case 10:
		case 20:
			lblZokusei.text = "火";
			break;
		case 1:
		case 11:
		case 21:
			lblZokusei.text = "水";
			break;
		case 2:
		case 12:
		case 22:
			lblZokusei.text = "木";
			break;
		case 3:
		case 13:
		case 23:
			lblZokusei.text = "圣";
			break;
		case 4:
		case 14:
		case 24:
			lblZokusei.text = "暗";
			break;
		case 5:
		case 15:
		case 25:
			lblZokusei.text = "无";
			break;
		case 6:
			lblZokusei.text = "火";
			break;
		case 16:
			lblZokusei.text = "无";
			break;
		}
		switch (((int)(data.nowBodyID))) {
		case 0:
			Lbl_Syuzoku.text = "火小龙";
			break;
		case 10:
			Lbl_Syuzoku.text = "火焰龙";
			break;
		case 20:
			Lbl_Syuzoku.text = "火山龙";
			break;
		case 1:
			Lbl_Syuzoku.text = "水小龙";
			break;
		case 11:
			Lbl_Syuzoku.text = "寒冰龙";
			break;
		case 21:
			Lbl_Syuzoku.text = "大蛇龙";
			break;
		case 2:
			Lbl_Syuzoku.text = "木小龙";
			break;
		case 12:
			Lbl_Syuzoku.text = "枳橘龙";
			break;
		case 22:
			Lbl_Syuzoku.text = "大树龙";
			break;
		case 3:
			Lbl_Syuzoku.text = "小汪龙";
			break;
		case 13:
			Lbl_Syuzoku.text = "玛玛路邦";
			break;
		case 23:
			Lbl_Syuzoku.text = "哈尔奥尔姆";
			break;
		case 4:
			Lbl_Syuzoku.text = "死亡毒蛇";
			break;
		case 14:
			Lbl_Syuzoku.text = "暗德雷克";
			break;
		case 24:
			Lbl_Syuzoku.text = "地狱布鲁姆";
			break;
		case 5:
			Lbl_Syuzoku.text = "小龙";
			break;
		case 15:
			Lbl_Syuzoku.text = "鳞龙";
			break;
		case 25:
			Lbl_Syuzoku.text = "古代龙";
			break;
		case 6:
			Lbl_Syuzoku.text = "拉基尔";
			break;
		case 16:
			Lbl_Syuzoku.text = "翠星龙";
			break;
		}
		// wazaNo = (nowBodyID % 10) * 3 + nowBodyID / 10. For example, 12 gives 2*3 + 1 = 7 and 16
		// gives 6*3 + 1 = 19. parseInt drops any fraction from the division, and MagicName and
		// MagicDoc need enough rows for the largest result.
		syuzoku = data.nowBodyID % 10 * 3;
		wazaNo = syuzoku + UnityScript.Lang.UnityBuiltins.parseInt(data.nowBodyID / 10);
		print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("sam=", syuzoku), "  sam2"), wazaNo));
		Lbl_Waza1.text = data.MagicName[wazaNo][0];
		Lbl_WazaDoc1.text = data.MagicDoc[wazaNo][0];
		Lbl_Waza2.text = data.MagicName[wazaNo][1];
		Lbl_WazaDoc2.text = data.MagicDoc[wazaNo][1];
		// Level shown is the sum of four stats over 15; for example, a sum of 150 shows 10.
		lblLV.text = ((((data.hpMax+data.at)+data.df)+data.speed)/15).ToString();
		lblHP.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(data.hp.ToString(), "/"), data.hpMax.ToString());
		lblAT.text = data.at.ToString();
		lblDF.text = data.df.ToString();
		lblSPEED.text = data.speed.ToString();
		// The love target is loveFlg * 33. For example, loveFlg 2 gives 66, and love is shown in
		// green once it reaches that target.
		if (data.love >= data.loveFlg*33) {
			lblLove.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[00ff55]", data.love), "[-]");
		} else {
			lblLove.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(data.love, "/"), data.loveFlg*33);
		}
		// The checks run in rising order and each one overwrites the last, so the highest
		// threshold reached wins. For example, love 350 ends on the 300 title.
		lblLoveName.text = "认识的人";
		if (data.love >= 33) {
			lblLoveName.text = "熟人";
		}
		if (data.love >= 66) {
			lblLoveName.text = "老熟人";
		}
		if (data.love >= 99) {
			lblLoveName.text = "朋友";
		}
		if (data.love >= 300) {
			lblLoveName.text = "好友";
		}
		if (data.love >= 500) {
			lblLoveName.text = "挚友";
		}
		if (data.love >= 600) {
			lblLoveName.text = "搭档";
		}
		if (data.love >= 700) {
			lblLoveName.text = "大挚友";
		}
		if (data.love >= 800) {
			lblLoveName.text = "无二挚友";
		}
		if (data.love >= 900) {
			lblLoveName.text = "独一无二的挚友";
		}
	}

	/// <summary>
	/// btnNo is an inventory slot. The listed item IDs are eaten at once, and any other ID first
	/// opens a confirmation window, with the slot saved in glovalItemNo for ItemUseWindowOK.
	/// </summary>
	public virtual void testClick(int btnNo){
		if (rockFlg) {
			return;
		}
		int no;
		no = data.item[btnNo];
		if (no == 0 || no == 1 || no == 2 || no == 3 || no == 4 || no == 7 || no == 8 || no == 9 || no == 10 || no == 11 || no == 12 || no == 13 || no == 14 || no == 15 || no == 16 || no == 25 || no == 27 || no == 28 || no == 29) {
			StartCoroutine_Auto(EatItem(btnNo));
		} else {
			glovalItemNo = btnNo;
			ItemUseWindowOpen();
		}
	}

	public virtual void ItemUseWindowOpen(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemUseWindow.SetActive(true);
	}

	public virtual void ItemUseWindowCancel(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemUseWindow.SetActive(false);
	}

	public virtual void ItemUseWindowOK(){
		SoundEffect = (AudioClip)(object)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));
		objItemUseWindow.SetActive(false);
		StartCoroutine_Auto(EatItem(glovalItemNo));
	}

	/// <summary>
	/// Both paths pass the inventory slot, not the item ID, to the generator.
	/// </summary>
	public virtual IEnumerator EatItem(int num){
		return new EatItemGenerator(num, this).GetEnumerator();
	}
}
