/*
 * Runs the end-of-turn phase of a battle between the player's dragon and an enemy dragon, whose
 * stats and status counters live in the shared data object, and shows the hit and heal effects it
 * triggers. Battle_TurnEndLogic is a coroutine that ticks each status counter in a fixed order:
 * burn, attack, special and defend seals, illusion, sleep, stun, reflection, poison, regeneration
 * and flight. Each step applies its damage or healing and pauses with WaitForSeconds so its
 * message can be read. After each damaging step it stops as soon as either HP is at or below zero
 * or setCom equals 6. The four effect methods put the number on a label, replay its tweens and
 * play a sound, then start BattleJudgment or call BattleParam.
 */
using System.Collections;
using UnityEngine;

public partial class GameMain : MonoBehaviour {

///////////////////////////////////////////////////////////////////
/////////////ターン終了時のロジック
///////////////////////////////////////////////////////////////////
	public virtual IEnumerator Battle_TurnEndLogic () {

		// Built from the enemy's attack against the player's defense; only the player's burn and
		// poison ticks use it.
		int dam;				//自分の与えるダメージ
		// Built from the player's attack against the enemy's defense; only the enemy's burn and
		// poison ticks use it.
		int mon_dam;			//敵の与えるダメージ
		// Reused by every step below for the amount of the current tick.
		int sum;				//継続ダメージ・回復値
		GameObject ef;		//エフェクト用オブジェクト

		//ダメージ式
		dam = data.mon_at + data.mon_addAt - Mathf.Abs((data.df + data.addDf));
		// Random.Range with ints excludes the upper bound, so for dam 50 the bound is 50/10+9 = 14
		// and 0 to 13 is added.
		dam += Random.Range(0, dam / 10 + 9);
		// A defense at or above the attack would give zero or a negative hit, so the result is
		// floored at 1.
		if(dam <= 0){
			dam = 1;
		}
		//
		mon_dam = data.at + data.addAt - Mathf.Abs((data.mon_df + data.mon_addDf));
		mon_dam += Random.Range(0, mon_dam / 10 + 9);
		if(mon_dam <= 0){
			mon_dam = 1;
		}

		//死亡判定か龍の実使用フラグ判定
		if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
			// No counter ticks at all when the battle is already decided or setCom is 6, so the
			// damage values computed above are dropped.
			yield break;
		}

//isBurn(火傷)処理
		//火傷継続ターンがあるなら
		if(data.mon_burnCnt != 0){

			//継続ターン数を-1
			data.mon_burnCnt = data.mon_burnCnt - 1;
			//火傷ダメージ計算
			sum = (int)(mon_dam / 1.7f);
			// For example, mon_dam 34 gives (int)(34/1.7f) = 20; small values that truncate to 0
			// are raised to 1.
			if(sum <= 0){
				sum = 1;
			}
			//敵ドラゴンにダメージ
			data.mon_hp = data.mon_hp - sum;
			// Assigns rather than appends, so this replaces any earlier message on the label.
			Lbl_BattleMsg.text = data.mon_name + "由于烧伤受到了" + sum + "的伤害\n";

			//燃えるエフェクトオブジェクト生成
			ef = Instantiate(Resources.Load("Effect/Fire", typeof(GameObject))) as GameObject;
			//位置調整
			ef.transform.localPosition = insSubDragon.GetComponent<Transform>().localPosition + new Vector3(0f, 0.3f, -0.3f);
			//ダメージ演出開始
			StartCoroutine(Battle_Dam_Mon_Play(sum));

			//死亡判定か龍の実使用フラグ判定
			if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
				// Battle_Dam_Mon_Play keeps running alongside this coroutine; this check stops the
				// remaining ticks once burn has finished off the enemy.
				yield break;
			}

			//もし火傷継続ターン数が0になったら
			if(data.mon_burnCnt == 0){
				//少し待ってバトルメッセージを変更
				yield return new WaitForSeconds(0.5f);
				// The cure message also replaces the label instead of being added below the damage
				// line.
				Lbl_BattleMsg.text = data.mon_name + "的烧伤治好了\n";
			}
			//1秒止める
			yield return new WaitForSeconds(1.0f);
		}

		//自分が火傷になっていたら
		if(data.burnCnt != 0){
			data.burnCnt = data.burnCnt - 1;
			// Same formula as the enemy's burn but based on dam, e.g. dam 17 gives 10.
			sum = (int)(dam / 1.7f);
			if(sum <= 0){
				sum = 1;
			}
			data.hp = data.hp - sum;
			Lbl_BattleMsg.text = data.dragonName + "由于烧伤受到了" + sum + "的伤害\n";

			// The player's effects are parented to objMyEffectPosition and zeroed, while enemy
			// effects are placed at insSubDragon's local position plus an offset.
			ef = Instantiate(Resources.Load("Effect/Fire", typeof(GameObject))) as GameObject;
			ef.GetComponent<Transform>().parent = objMyEffectPosition;
			ef.transform.localPosition = new Vector3(0f, 0f, 0f);
			// Plain call, because the player's damage effect is a void method rather than a
			// coroutine.
			Battle_Dam_Play(sum);
			//死亡判定か龍の実使用フラグ判定
			if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
				yield break;
			}
			if(data.burnCnt == 0){
				yield return new WaitForSeconds(0.5f);
				// Appends here, unlike the enemy's cure message, so the damage line stays visible.
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "的烧伤治愈了\n";
			}
			yield return new WaitForSeconds(1.0f);
		}

//isAtImp(攻撃技封印)処理
		//攻撃が使用不可
		if(data.mon_atImp != 0){
			// Seal counters only count down and deal no damage, so they need no death check, and
			// the pause happens only when a seal ends.
			data.mon_atImp = data.mon_atImp - 1;
			if(data.mon_atImp == 0){
				Lbl_BattleMsg.text = data.mon_name + "可以使用攻击指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

		//自分が使用不可
		if(data.atImp != 0){
			data.atImp = data.atImp - 1;
			if(data.atImp == 0){
				Lbl_BattleMsg.text = data.dragonName + "可以使用攻击指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

//isMagicImp(魔法封印)処理
		//魔法が使用不可
		if(data.mon_magicImp != 0){
			data.mon_magicImp = data.mon_magicImp - 1;
			if(data.mon_magicImp == 0){
				Lbl_BattleMsg.text = data.mon_name + "可以使用特技指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

		//自分が使用不可
		if(data.magicImp != 0){
			data.magicImp = data.magicImp - 1;
			if(data.magicImp == 0){
				Lbl_BattleMsg.text = data.dragonName + "可以使用特技指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

//isGardImp(防御技封印)処理
		//防御行動が使用不可
		if(data.mon_gardImp != 0){
			data.mon_gardImp = data.mon_gardImp - 1;
			if(data.mon_gardImp == 0){
				Lbl_BattleMsg.text = data.mon_name + "可以使用防御指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

		//自分が使用不可
		if(data.gardImp != 0){
			data.gardImp = data.gardImp - 1;
			if(data.gardImp == 0){
				Lbl_BattleMsg.text = data.dragonName + "可以使用防御指令了\n";
				yield return new WaitForSeconds(1.5f);
			}
		}

//isIllusion(幻想)処理
		//敵の継続ターン数が存在していたら
		if(data.mon_illusionCnt != 0){
			//継続ターン数を-1
			data.mon_illusionCnt = data.mon_illusionCnt - 1;
			//残りが0だったら幻想解除
			if(data.mon_illusionCnt == 0){
				// From here the expiry messages append, so several ending on the same turn stack
				// in the label.
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "摆脱了黑暗\n";
				yield return new WaitForSeconds(1);
			}
		}

		//自分の継続ターン数が存在していたら
		if(data.illusionCnt != 0){
			data.illusionCnt = data.illusionCnt - 1;
			//残りが0だったら幻想解除
			if(data.illusionCnt == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "摆脱了黑暗\n";
				yield return new WaitForSeconds(1);
			}
		}

//isSleep(睡眠)
		if(data.mon_sleepCnt != 0){
			// Counts down enemy sleep; the pause happens only on waking.
			data.mon_sleepCnt = data.mon_sleepCnt - 1;
			if(data.mon_sleepCnt == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "醒来了\n";
				yield return new WaitForSeconds(1);
			}
		}

		//自分
		if(data.sleepCnt != 0){
			data.sleepCnt = data.sleepCnt - 1;
			if(data.sleepCnt == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "睁开了眼睛\n";
				yield return new WaitForSeconds(1);
			}
		}

//isStan(麻痺)
		if(data.mon_stanCnt != 0){
			data.mon_stanCnt = data.mon_stanCnt - 1;
			if(data.mon_stanCnt == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "麻痹解除了\n";
				yield return new WaitForSeconds(1);
			}
		}

		//自分
		if(data.stanCnt != 0){
			data.stanCnt = data.stanCnt - 1;
			if(data.stanCnt == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "麻痹解除了\n";
				yield return new WaitForSeconds(1);
			}
		}

//isRetFlg(反射)
		if(data.atRetFlg != 0){
			// Reflection is the one pair ticked with the player first and the enemy second.
			data.atRetFlg = data.atRetFlg - 1;
			if(data.atRetFlg == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "解除了反射的姿势\n";
				yield return new WaitForSeconds(1);
			}
		}

		if(data.mon_atRetFlg != 0){
			data.mon_atRetFlg = data.mon_atRetFlg - 1;
			if(data.mon_atRetFlg == 0){
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "解除了反射的姿势\n";
				yield return new WaitForSeconds(1);
			}
		}

//isPoison(毒)処理	
		//敵に毒がかかっていたら
		if(data.mon_poisonCnt != 0){
			//継続ターンを-1
			data.mon_poisonCnt = data.mon_poisonCnt - 1;

			//毒ダメージ計算
			sum = mon_dam / 2;
			// Poison takes half the base hit, e.g. mon_dam 21 gives 10, again with a floor of 1.
			if(sum <= 0){
				sum = 1;
			}
			//敵の残りHPをダメージ計算から減らす
			data.mon_hp = data.mon_hp - sum;
			Lbl_BattleMsg.text = data.mon_name + "因毒受到了" + sum + "的伤害\n";

			//ダメージ演出開始
			StartCoroutine(Battle_Dam_Mon_Play(sum));

			//毒中エフェクトオブジェクト生成
			ef = Instantiate(Resources.Load("Effect/poison", typeof(GameObject))) as GameObject;
			//エフェクトを敵の位置に持ってくる
			ef.transform.localPosition = insSubDragon.GetComponent<Transform>().localPosition + new Vector3(0f, 0.3f, -0.3f);

			//死亡判定か龍の実使用フラグ判定
			if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
				// Unlike burn, the damage effect here starts before the effect object is spawned;
				// the death check still comes straight after the HP change.
				yield break;
			}
			//もし継続ターン数が0になったら
			if(data.mon_poisonCnt == 0){
				yield return new WaitForSeconds(0.5f);
				Lbl_BattleMsg.text = data.mon_name + "的毒治好了\n";
			}
			yield return new WaitForSeconds(1.0f);
		}

		//自分が毒状態だったら
		if(data.poisonCnt != 0){
			//継続ターンを-1
			data.poisonCnt = data.poisonCnt - 1;
			//毒ダメージ計算
			sum = dam / 2;
			// Integer division, so dam 1 gives 0, which is raised to 1.
			if(sum <= 0){
				sum = 1;
			}
			//自分の残りHPをダメージ計算から減らす
			data.hp = data.hp - sum;
			Lbl_BattleMsg.text = data.dragonName + "因毒受到了" + sum + "的伤害\n";
			//ダメージ演出開始
			Battle_Dam_Play(sum);

			//毒中エフェクトオブジェクト生成
			ef = Instantiate(Resources.Load("Effect/poison", typeof(GameObject))) as GameObject;
			ef.GetComponent<Transform>().parent = objMyEffectPosition;
			//エフェクトを自分の位置に持ってくる
			ef.transform.localPosition = new Vector3(0f, 0f, 0f);

			//死亡判定か龍の実使用フラグ判定
			if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
				yield break;
			}
			//もし継続ターン数が0になったら
			if(data.poisonCnt == 0){
				yield return new WaitForSeconds(0.5f);
				Lbl_BattleMsg.text = data.dragonName + "的毒治愈了\n";
			}
			yield return new WaitForSeconds(1.0f);
		}

//isHpCnt(干渉)処理	
		//敵に継続治療がかかっていたら
		if(data.mon_hpCnt != 0){
			//継続ターンを-1
			data.mon_hpCnt = data.mon_hpCnt - 1;
			//素早さから回復値を計算する
			sum = (int)((data.mon_speed + data.mon_addSpeed) / 1.7f);
			// Healing comes from speed, not attack: speed 34 with no bonus heals (int)(34/1.7f) =
			// 20.
			if(sum <= 0){
				sum = 1;
			}
			//HPに回復値を加える
			data.mon_hp = data.mon_hp + sum;
			// Caps the HP at the maximum including the bonus, so a heal never pushes HP past hpMax
			// + addHpMax.
			if(data.mon_hpMax + data.mon_addHpMax < data.mon_hp){
				data.mon_hp = data.mon_hpMax + data.mon_addHpMax;
			}
			Lbl_BattleMsg.text = data.mon_name + "治愈了" + sum + "\n";

			//治療中エフェクトオブジェクト生成
			ef = Instantiate(Resources.Load("Effect/Heal", typeof(GameObject))) as GameObject;
			//エフェクトを敵の位置に持ってくる
			ef.transform.localPosition = insSubDragon.GetComponent<Transform>().localPosition + new Vector3(0f, 0.3f, -0.3f);
			//回復演出開始
			Battle_kaifuku_Mon_Play(sum);

			//もし継続ターン数が0になったら
			if(data.mon_hpCnt == 0){
				yield return new WaitForSeconds(0.5f);
				// Appends the end message, taking the effect name from data.MagicName[9][1].
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "的" + data.MagicName[9][1] + "效果结束了" + "\n";
			}
			yield return new WaitForSeconds(1.0f);
		}

		//自分が干渉状態だったら
		if(data.hpCnt != 0){
			//継続ターンを-1
			data.hpCnt = data.hpCnt - 1;
			//素早さから回復値を計算する
			sum = (int)((data.speed + data.addSpeed) / 1.7f);
			// Same healing formula as the enemy's, based on the player's own speed.
			if(sum <= 0){
				sum = 1;
			}
			//HPに回復値を加える
			data.hp = data.hp + sum;
			if(data.hpMax + data.addHpMax < data.hp){
				// A heal while HP is near full only fills up to the capped maximum, although the
				// message still shows the full sum.
				data.hp = data.hpMax + data.addHpMax;
			}
			Lbl_BattleMsg.text = data.dragonName + "治愈了" + sum + "\n";

			//治療中エフェクトオブジェクト生成
			ef = Instantiate(Resources.Load("Effect/Heal", typeof(GameObject))) as GameObject;
			ef.GetComponent<Transform>().parent = objMyEffectPosition;
			//エフェクトを自分お位置に持ってくる
			ef.transform.localPosition = new Vector3(0f, 0f, 0f);
			//回復演出開始
			Battle_kaifuku_Play(sum);

			//もし継続ターン数が0になったら
			if(data.hpCnt == 0){
				yield return new WaitForSeconds(0.5f);
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "的" + data.MagicName[9][1] + "效果结束了\n";
			}
			yield return new WaitForSeconds(1.0f);
		}

//isJump(浮遊)処理
		//敵が浮遊状態だったら
		if(data.mon_jumpCnt != 0){
			//ターンを-1
			data.mon_jumpCnt = data.mon_jumpCnt - 1;
			//0だったら
			if(data.mon_jumpCnt == 0){
				//浮遊攻撃エフェクトオブジェクト生成
				ef = Instantiate(Resources.Load("Effect/RyuHisyouAT", typeof(GameObject))) as GameObject;
				// The enemy's landing hits the player, so this effect goes to the player's effect
				// position.
				ef.GetComponent<Transform>().parent = objMyEffectPosition;
				//位置調整
				ef.transform.localPosition = new Vector3(0f, 0f, 0f);

				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "从天而降的一击！" + "\n";
				// The landing strike ignores defense and has no floor: attack 40 with no bonus
				// deals (int)(40*1.5f) = 60.
				sum = (int)((data.mon_at + data.mon_addAt) * 1.5f);
				data.hp = data.hp - sum;
				//ダメージ補正で攻撃力↑
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "受到了" + sum + "的伤害" + "\n";
				//ダメージ演出開始
				Battle_Dam_Play(sum);
				// The pause comes before the death check, so the hit is shown before the coroutine
				// exits.
				yield return new WaitForSeconds(1.0f);

				//死亡判定か龍の実使用フラグ判定
				if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
					yield break;
				}
			}
		}

		//自分が浮遊状態だったら
		if(data.jumpCnt != 0){
			//ターンを-1
			data.jumpCnt = data.jumpCnt - 1;
			//0だったら
			if(data.jumpCnt == 0){
				//浮遊攻撃エフェクトオブジェクト生成
				ef = Instantiate(Resources.Load("Effect/RyuHisyouAT", typeof(GameObject))) as GameObject;
				//エフェクトを敵の位置に持ってくる
				ef.transform.localPosition = insSubDragon.GetComponent<Transform>().localPosition + new Vector3(0f, 0.3f, -0.3f);

				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.dragonName + "从天而降的一击！" + "\n";
				// The player's landing uses the same formula against the enemy, with the effect
				// placed at the enemy's position.
				sum = (int)((data.at + data.addAt) * 1.5f);
				data.mon_hp = data.mon_hp - sum;
				//ダメージ補正で攻撃力↑
				Lbl_BattleMsg.text = Lbl_BattleMsg.text + data.mon_name + "受到了" + sum + "的伤害" + "\n";
				//ダメージ演出開始
				StartCoroutine(Battle_Dam_Mon_Play(sum));
				yield return new WaitForSeconds(1.0f);

				//死亡判定か龍の実使用フラグ判定
				if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
					// Exits before the end-of-turn handling below when the landing decides the
					// battle.
					yield break;
				}
			}
		}
		//ターン終了呼び出し
		if(data.jumpCnt != 0 || data.sleepCnt != 0 || data.stanCnt != 0){
			// If the player still has flight, sleep or stun turns left, btnCom1_Click is called
			// instead of re-enabling input and saving.
			btnCom1_Click();
		}else{
			//死亡判定か龍の実使用フラグ判定
			if(data.hp > 0 && data.mon_hp > 0 && data.setCom != 6){
				// btnCom[3] is re-enabled only while both dragons are alive and setCom is not 6.
				BtnON(btnCom[3]);
			}
			//モードを0に戻す
			data.setNumber = 0;
			//ここでデータを一旦セーブ
			data.DataSave();

		}
		// The opposite of the condition above; the battle card UI is restored only when the player
		// has no flight, sleep or stun turns left.
		if(data.stanCnt == 0 && data.sleepCnt == 0 && data.jumpCnt == 0){
			//死亡判定か龍の実使用フラグ判定
			if(data.hp <= 0 || data.mon_hp <= 0 || data.setCom == 6){
				// The save above runs even when someone has died, but the UI restore below does
				// not.
				yield break;
			}
			//バトルスピードを戻す
			Time.timeScale = 1.0f;
			//2xアイコンを非表示
			objBattleSpeed.SetActiveRecursively(false);
			//バトルカード背景の判定無効化
			objBattleCardBG.collider.enabled = false;
			//バトルカードを表示
			objBattleCard.SetActive(true);
			//バトルカードを触れないようにしていたオブジェクトを非表示
			objBtlCardProtect.SetActive(false);
		}
	}

///////////////////////////////////////////////////////////////////
/////////////ダメージを受ける演出関数
///////////////////////////////////////////////////////////////////
	public virtual void Battle_Dam_Play (int dam) {
		//自分がダメージを受ける演出
		PlayerDamageText.SetActive(true);
		// Adding to string.Empty turns the number into the label text.
		PlayerDamageText.GetComponent<UILabel>().text = string.Empty + dam;
		//位置を初期化して再生
		TweenScale ef = PlayerDamageText.GetComponent<TweenScale>();
		// Reset rewinds the tween to its start, so Play(true) replays the pop-in even if the
		// previous one is still running.
		ef.Reset();
		ef.Play(true);
		//透明度を初期化して再生
		TweenAlpha ef2 = PlayerDamageText.GetComponent<TweenAlpha>();
		ef2.Reset();
		ef2.Play(true);

		//ダメージ音を鳴らす
		SoundEffect = Resources.Load("Sound/A5_04109", typeof(AudioClip)) as AudioClip;
		// Starts the audio coroutine with the damage clip at this object's position.
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));

		//カメラを揺らす
		objBattleCamera.GetComponent<Animation>().Play("damage_yure");

		//死亡判定
		StartCoroutine(BattleJudgment());
	}

///////////////////////////////////////////////////////////////////
/////////////回復を受ける演出関数
///////////////////////////////////////////////////////////////////
	public virtual void Battle_kaifuku_Play (int dam) {
		//回復値を緑色にしたものを反映
		PlayerDamageText.SetActive(true);
		// NGUI colour markup: [00ff77] tints the number green and [-] ends the tint.
		PlayerDamageText.GetComponent<UILabel>().text = "[00ff77]" + dam + "[-]";
		//透明度を初期化して再生
		TweenAlpha ef2 = PlayerDamageText.GetComponent<TweenAlpha>();
		// Only the fade replays for healing; the scale tween is left alone.
		ef2.Reset();
		ef2.Play(true);

		//回復音を鳴らす
		SoundEffect = Resources.Load("Sound/kaifuku", typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));

		//パラメーターを変更する
		BattleParam();
	}

///////////////////////////////////////////////////////////////////
/////////////敵がダメージを受ける演出関数
///////////////////////////////////////////////////////////////////
	public virtual IEnumerator Battle_Dam_Mon_Play (int dam) {
		Animation anm;
		//ダメージ値を表示
		objDamMoji.SetActive(true);
		// The enemy's numbers use objDamMoji instead of PlayerDamageText.
		objDamMoji.GetComponent<UILabel>().text = string.Empty + dam;
		//位置を初期化
		TweenScale ef = objDamMoji.GetComponent<TweenScale>();
		ef.Reset();
		ef.Play(true);
		//透明度を初期化
		TweenAlpha ef2 = objDamMoji.GetComponent<TweenAlpha>();
		ef2.Reset();
		ef2.Play(true);

		//ダメージ音を鳴らす
		SoundEffect = Resources.Load("Sound/A5_04104", typeof(AudioClip)) as AudioClip;
		// Uses a different damage clip from the one for the player's hits.
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));

		//敵が四回光って...
		for(int i = 0; i < 4; i++){
			// Unity's object test fails once insSubDragon has been destroyed, and the loop then
			// ends at once with no waits.
			if(insSubDragon){
				// Scaling to zero and back four times at 0.05-second steps blinks the enemy for
				// about 0.4 seconds.
				insSubDragon.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
				yield return new WaitForSeconds(0.05f);
				insSubDragon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				yield return new WaitForSeconds(0.05f);
			}
		}

		//そのあとアニメーション
		anm = anmDragon.GetComponent<Animation>();
		// Stop clears whatever clip was playing before the HP check picks the next pose.
		anm.Stop();
		//HPが1/3切ってたら座り込む
		if(data.mon_hp <= data.mon_hpMax / 3 && !anm.IsPlaying("down")){
			// The threshold uses mon_hpMax without the bonus: with 90 max HP, 30 HP or less plays
			// "down".
			anm.Play("down");
		}

		//死亡判定
		StartCoroutine(BattleJudgment());
	}

///////////////////////////////////////////////////////////////////
/////////////敵が回復を受ける演出関数
///////////////////////////////////////////////////////////////////
	public virtual void Battle_kaifuku_Mon_Play (int dam) {
		Animation anm;
		//緑色にする
		objDamMoji.SetActive(true);
		// Green NGUI markup, matching the player's heal display.
		objDamMoji.GetComponent<UILabel>().text = "[00ff77]" + dam + "[-]";
		//透明度を初期化して再生
		TweenAlpha ef2 = objDamMoji.GetComponent<TweenAlpha>();
		ef2.Reset();
		ef2.Play(true);

		//回復音を鳴らす
		SoundEffect = Resources.Load("Sound/kaifuku", typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));

		//アニメーション再開
		anm = anmDragon.GetComponent<Animation>();
		// Stopping first lets the check below pick a pose from the healed HP.
		anm.Stop();
		//体力が1/3以上だったら直立
		if(data.mon_hp > data.mon_hpMax / 3 && !anm.IsPlaying("btlwait")){
			// Above a third of mon_hpMax, e.g. more than 30 of 90, the enemy goes back to
			// "btlwait".
			anm.Play("btlwait");
		}

		//敵のステータスを変更する
		BattleParam();
	}
}
