/*
 * Runs the end-of-turn phase of a battle between the player's dragon and a monster as a resumable
 * step machine, along with a damage display for the monster and a wrapper around the battle-button
 * routine. The end-of-turn MoveNext reads and writes the shared battle state in GameMain.data in a
 * fixed order: burn, poison and heal ticks, status and command-lock countdowns, then delayed jump
 * attacks, with a WaitForSeconds pause between messages. Each pause stores a state number, and the
 * next call skips every block numbered below it, so work done before a pause is not repeated. The
 * routine stops early once either hp reaches zero or setCom equals 6. BattleDamMonPlayEnumerator
 * blinks the monster, shows the damage number, and then starts BattleJudgment.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class GameMain : MonoBehaviour{
    internal sealed partial class BattleTurnEndLogicGenerator : GenericGenerator<WaitForSeconds>{
        internal sealed partial class BattleTurnEndLogicEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator{
	
		public override bool MoveNext()
		{
			// Maps the stored state to a resume point: 0 means a fresh start, 1 means finished,
			// and 2 to 29 each mark the pause after which execution continues. Any value outside
			// 1..29 is treated as a fresh start.
			int resumeState=(((1<=_state) && (_state<=29)) ? _state : 0);
			if ((resumeState==1))
			{
				return false;
			}
			if ((resumeState==0))
			{
				// These per-turn values are recomputed only on a fresh start. Later resumes reuse
				// the values kept in the enumerator's fields.
				MonsterDamage=0;
				DragonDamage=0;
				Damage=0;
				EffectObject=null;
				// Base hit is attack plus bonus minus the absolute defence, plus a random bonus
				// from 0 up to (base/10)+8. For example, monster attack 40 against defence 10
				// gives 30 + Random.Range(0, 12), so 30 to 41.
				MonsterDamage=((GameMain.data.mon_at+GameMain.data.mon_addAt)-Mathf.Abs((GameMain.data.df+GameMain.data.addDf)));
				MonsterDamage+=UnityEngine.Random.Range(0,UnityBuiltins.parseInt(((MonsterDamage/10)+9)));
				// A hit never drops below 1, even when defence exceeds attack.
				if ((MonsterDamage<=0))
				{
					MonsterDamage=1;
				}
				// The dragon's hit is computed the same way, with the two sides swapped. It is
				// used below to size the monster's burn and poison ticks.
				DragonDamage=((GameMain.data.at+GameMain.data.addAt)-Mathf.Abs((GameMain.data.mon_df+GameMain.data.mon_addDf)));
				DragonDamage+=UnityEngine.Random.Range(0,UnityBuiltins.parseInt(((DragonDamage/10)+9)));
				if ((DragonDamage<=0))
				{
					DragonDamage=1;
				}
				// If the battle is already over or setCom is 6, the routine returns before any
				// tick. That also skips the save and button handling at the end.
				if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
				{
					return false;
				}
				if ((0!=GameMain.data.mon_burnCnt))
				{
					// Burn on the monster costs one turn per tick. The damage is the dragon's hit
					// divided by 1.7, so 34 gives 20, with a floor of 1.
					GameMain.data.mon_burnCnt=(GameMain.data.mon_burnCnt-1);
					Damage=UnityBuiltins.parseInt((DragonDamage/1.7f));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.mon_hp=(GameMain.data.mon_hp-Damage);
					Owner.Lbl_BattleMsg.text=(((GameMain.data.mon_name+"由于烧伤受到了")+Damage)+"的伤害\n");
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Fire",typeof(GameObject))));
					// Monster-side effects sit just above and in front of insSubDragon's local
					// position, and are not parented to it.
					EffectObject.transform.localPosition=(((Transform)GameMain.insSubDragon.GetComponent(typeof(Transform))).localPosition+new UnityEngine.Vector3(((float)0),0.3f,(0-0.3f)));
					Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(Damage));
					// A burn tick that ends the battle stops the routine here, with no further
					// pause.
					if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
					{
						return false;
					}
					// If turns remain, the routine resumes at 3 and skips the cure message. When
					// the counter has just hit zero, state 2 shows the cure message first.
					if ((0!=GameMain.data.mon_burnCnt))
					{
						return Yield(3,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(2,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==2))
			{
				Owner.Lbl_BattleMsg.text=(GameMain.data.mon_name+"的烧伤治好了\n");
				return Yield(3,new UnityEngine.WaitForSeconds(1f));
			}
			// The block runs on a fresh start or a resume at 3. A resume at 2 reached its own
			// branch above, and it also enters here after falling through.
			if ((resumeState<=3))
			{
				if ((0!=GameMain.data.burnCnt))
				{
					GameMain.data.burnCnt=(GameMain.data.burnCnt-1);
					// The dragon's burn tick uses the monster's hit divided by 1.7, so 17 gives
					// 10, with a floor of 1.
					Damage=UnityBuiltins.parseInt((MonsterDamage/1.7f));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.hp=(GameMain.data.hp-Damage);
					Owner.Lbl_BattleMsg.text=(((GameMain.data.dragonName+"由于烧伤受到了")+Damage)+"的伤害\n");
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Fire",typeof(GameObject))));
					((Transform)EffectObject.GetComponent(typeof(Transform))).parent=Owner.objMyEffectPosition;
					EffectObject.transform.localPosition=new UnityEngine.Vector3(((float)0),((float)0),((float)0));
					// Unlike the monster side, this damage display is called directly and not
					// started with StartCoroutine_Auto.
					Owner.Battle_Dam_Play(Damage);
					if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
					{
						return false;
					}
					if ((0!=GameMain.data.burnCnt))
					{
						return Yield(5,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(4,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==4))
			{
				Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"的烧伤治愈了\n"));
				return Yield(5,new UnityEngine.WaitForSeconds(1f));
			}
			// Each countdown block decrements its counter once per turn. It pauses only on the
			// turn the counter reaches zero, and otherwise falls straight through to the next
			// block. The state number saved on each pause is the next block's threshold, so a
			// resume continues right after that message.
			if (((resumeState<=5) && (0!=GameMain.data.mon_atImp)))
			{
				GameMain.data.mon_atImp=(GameMain.data.mon_atImp-1);
				if ((0==GameMain.data.mon_atImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.mon_name+"可以使用攻击指令了\n");
					return Yield(6,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=6) && (0!=GameMain.data.atImp)))
			{
				GameMain.data.atImp=(GameMain.data.atImp-1);
				if ((0==GameMain.data.atImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.dragonName+"可以使用攻击指令了\n");
					return Yield(7,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=7) && (0!=GameMain.data.mon_magicImp)))
			{
				GameMain.data.mon_magicImp=(GameMain.data.mon_magicImp-1);
				if ((0==GameMain.data.mon_magicImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.mon_name+"可以使用特技指令了\n");
					return Yield(8,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=8) && (0!=GameMain.data.magicImp)))
			{
				GameMain.data.magicImp=(GameMain.data.magicImp-1);
				if ((0==GameMain.data.magicImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.dragonName+"可以使用特技指令了\n");
					return Yield(9,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=9) && (0!=GameMain.data.mon_gardImp)))
			{
				GameMain.data.mon_gardImp=(GameMain.data.mon_gardImp-1);
				if ((0==GameMain.data.mon_gardImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.mon_name+"可以使用防御指令了\n");
					return Yield(10,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=10) && (0!=GameMain.data.gardImp)))
			{
				GameMain.data.gardImp=(GameMain.data.gardImp-1);
				if ((0==GameMain.data.gardImp))
				{
					Owner.Lbl_BattleMsg.text=(GameMain.data.dragonName+"可以使用防御指令了\n");
					return Yield(11,new UnityEngine.WaitForSeconds(1.5f));
				}
			}
			if (((resumeState<=11) && (0!=GameMain.data.mon_illusionCnt)))
			{
				GameMain.data.mon_illusionCnt=(GameMain.data.mon_illusionCnt-1);
				if ((0==GameMain.data.mon_illusionCnt))
				{
					// From here the release messages append to the label, so several can stack
					// within one turn.
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.mon_name+"摆脱了黑暗\n"));
					return Yield(12,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=12) && (0!=GameMain.data.illusionCnt)))
			{
				GameMain.data.illusionCnt=(GameMain.data.illusionCnt-1);
				if ((0==GameMain.data.illusionCnt))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"摆脱了黑暗\n"));
					return Yield(13,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=13) && (0!=GameMain.data.mon_sleepCnt)))
			{
				GameMain.data.mon_sleepCnt=(GameMain.data.mon_sleepCnt-1);
				if ((0==GameMain.data.mon_sleepCnt))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.mon_name+"醒来了\n"));
					return Yield(14,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=14) && (0!=GameMain.data.sleepCnt)))
			{
				GameMain.data.sleepCnt=(GameMain.data.sleepCnt-1);
				if ((0==GameMain.data.sleepCnt))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"睁开了眼睛\n"));
					return Yield(15,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=15) && (0!=GameMain.data.mon_stanCnt)))
			{
				GameMain.data.mon_stanCnt=(GameMain.data.mon_stanCnt-1);
				if ((0==GameMain.data.mon_stanCnt))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.mon_name+"麻痹解除了\n"));
					return Yield(16,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=16) && (0!=GameMain.data.stanCnt)))
			{
				GameMain.data.stanCnt=(GameMain.data.stanCnt-1);
				if ((0==GameMain.data.stanCnt))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"麻痹解除了\n"));
					return Yield(17,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=17) && (0!=GameMain.data.atRetFlg)))
			{
				GameMain.data.atRetFlg=(GameMain.data.atRetFlg-1);
				if ((0==GameMain.data.atRetFlg))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"解除了反射的姿势\n"));
					return Yield(18,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if (((resumeState<=18) && (0!=GameMain.data.mon_atRetFlg)))
			{
				GameMain.data.mon_atRetFlg=(GameMain.data.mon_atRetFlg-1);
				if ((0==GameMain.data.mon_atRetFlg))
				{
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.mon_name+"解除了反射的姿势\n"));
					return Yield(19,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if ((resumeState<=19))
			{
				if ((0!=GameMain.data.mon_poisonCnt))
				{
					GameMain.data.mon_poisonCnt=(GameMain.data.mon_poisonCnt-1);
					// Poison ticks use half the opposing side's hit with a floor of 1; for
					// example, a hit of 35 gives 17.
					Damage=UnityBuiltins.parseInt((DragonDamage/2));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.mon_hp=(GameMain.data.mon_hp-Damage);
					Owner.Lbl_BattleMsg.text=(((GameMain.data.mon_name+"因毒受到了")+Damage)+"的伤害\n");
					Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(Damage));
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/poison",typeof(GameObject))));
					EffectObject.transform.localPosition=(((Transform)GameMain.insSubDragon.GetComponent(typeof(Transform))).localPosition+new UnityEngine.Vector3(((float)0),0.3f,(0-0.3f)));
					if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
					{
						return false;
					}
					if ((0!=GameMain.data.mon_poisonCnt))
					{
						return Yield(21,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(20,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==20))
			{
				Owner.Lbl_BattleMsg.text=(GameMain.data.mon_name+"的毒治好了\n");
				return Yield(21,new UnityEngine.WaitForSeconds(1f));
			}
			if ((resumeState<=21))
			{
				if ((0!=GameMain.data.poisonCnt))
				{
					GameMain.data.poisonCnt=(GameMain.data.poisonCnt-1);
					Damage=UnityBuiltins.parseInt((MonsterDamage/2));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.hp=(GameMain.data.hp-Damage);
					Owner.Lbl_BattleMsg.text=(((GameMain.data.dragonName+"因毒受到了")+Damage)+"的伤害\n");
					Owner.Battle_Dam_Play(Damage);
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/poison",typeof(GameObject))));
					((Transform)EffectObject.GetComponent(typeof(Transform))).parent=Owner.objMyEffectPosition;
					EffectObject.transform.localPosition=new UnityEngine.Vector3(((float)0),((float)0),((float)0));
					if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
					{
						return false;
					}
					if ((0!=GameMain.data.poisonCnt))
					{
						return Yield(23,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(22,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==22))
			{
				Owner.Lbl_BattleMsg.text=(GameMain.data.dragonName+"的毒治愈了\n");
				return Yield(23,new UnityEngine.WaitForSeconds(1f));
			}
			// Regeneration runs after poison, so a heal in the same turn can raise hp back after a
			// poison tick.
			if ((resumeState<=23))
			{
				if ((0!=GameMain.data.mon_hpCnt))
				{
					GameMain.data.mon_hpCnt=(GameMain.data.mon_hpCnt-1);
					// The heal amount is the monster's speed plus its speed bonus, divided by 1.7,
					// with a floor of 1; for example, 17 heals 10.
					Damage=UnityBuiltins.parseInt(((GameMain.data.mon_speed+GameMain.data.mon_addSpeed)/1.7f));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.mon_hp=(GameMain.data.mon_hp+Damage);
					// Hp is capped at max plus bonus max. No end check follows, since this step
					// only raises hp.
					if (((GameMain.data.mon_hpMax+GameMain.data.mon_addHpMax)<GameMain.data.mon_hp))
					{
						GameMain.data.mon_hp=(GameMain.data.mon_hpMax+GameMain.data.mon_addHpMax);
					}
					Owner.Lbl_BattleMsg.text=(((GameMain.data.mon_name+"治愈了")+Damage)+"\n");
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal",typeof(GameObject))));
					EffectObject.transform.localPosition=(((Transform)GameMain.insSubDragon.GetComponent(typeof(Transform))).localPosition+new UnityEngine.Vector3(((float)0),0.3f,(0-0.3f)));
					Owner.Battle_kaifuku_Mon_Play(Damage);
					if ((0!=GameMain.data.mon_hpCnt))
					{
						return Yield(25,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(24,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==24))
			{
				// The effect name shown in the message comes from MagicName[9][1].
				Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+((GameMain.data.mon_name+"的")+GameMain.data.MagicName[9][1]+"效果结束了\n"));
				return Yield(25,new UnityEngine.WaitForSeconds(1f));
			}
			if ((resumeState<=25))
			{
				if ((0!=GameMain.data.hpCnt))
				{
					GameMain.data.hpCnt=(GameMain.data.hpCnt-1);
					Damage=UnityBuiltins.parseInt(((GameMain.data.speed+GameMain.data.addSpeed)/1.7f));
					if ((Damage<=0))
					{
						Damage=1;
					}
					GameMain.data.hp=(GameMain.data.hp+Damage);
					if (((GameMain.data.hpMax+GameMain.data.addHpMax)<GameMain.data.hp))
					{
						GameMain.data.hp=(GameMain.data.hpMax+GameMain.data.addHpMax);
					}
					Owner.Lbl_BattleMsg.text=(((GameMain.data.dragonName+"治愈了")+Damage)+"\n");
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal",typeof(GameObject))));
					((Transform)EffectObject.GetComponent(typeof(Transform))).parent=Owner.objMyEffectPosition;
					EffectObject.transform.localPosition=new UnityEngine.Vector3(((float)0),((float)0),((float)0));
					Owner.Battle_kaifuku_Play(Damage);
					if ((0!=GameMain.data.hpCnt))
					{
						return Yield(27,new UnityEngine.WaitForSeconds(1f));
					}
					return Yield(26,new UnityEngine.WaitForSeconds(0.5f));
				}
			}
			else if ((resumeState==26))
			{
				Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+((GameMain.data.dragonName+"的")+GameMain.data.MagicName[9][1]+"效果结束了\n"));
				return Yield(27,new UnityEngine.WaitForSeconds(1f));
			}
			// Delayed jump attack: the counter counts down, and only on reaching zero does the
			// monster land a hit on the dragon.
			if (((resumeState<=27) && (0!=GameMain.data.mon_jumpCnt)))
			{
				GameMain.data.mon_jumpCnt=(GameMain.data.mon_jumpCnt-1);
				if ((0==GameMain.data.mon_jumpCnt))
				{
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/RyuHisyouAT",typeof(GameObject))));
					((Transform)EffectObject.GetComponent(typeof(Transform))).parent=Owner.objMyEffectPosition;
					EffectObject.transform.localPosition=new UnityEngine.Vector3(((float)0),((float)0),((float)0));
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.mon_name+"从天而降的一击！\n"));
					// The jump damage is attack plus bonus, times 1.5, truncated. For example, 25
					// gives 37. No defence is subtracted and there is no floor of 1.
					Damage=((int)(((GameMain.data.mon_at+GameMain.data.mon_addAt)*1.5f)));
					GameMain.data.hp=(GameMain.data.hp-Damage);
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+((GameMain.data.dragonName+"受到了")+Damage+"的伤害\n"));
					Owner.Battle_Dam_Play(Damage);
					// The end check for this hit runs when the routine resumes at 28, not before
					// the pause.
					return Yield(28,new UnityEngine.WaitForSeconds(1f));
				}
			}
			// State 28 marks the resume after the monster's jump hit, and it ends the routine if
			// that hit finished the battle.
			if ((resumeState==28))
			{
				if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
				{
					return false;
				}
			}
			// This is the dragon's jump attack, mirroring the monster's, and its end check runs on
			// resume at 29.
			if (((resumeState<=28) && (0!=GameMain.data.jumpCnt)))
			{
				GameMain.data.jumpCnt=(GameMain.data.jumpCnt-1);
				if ((0==GameMain.data.jumpCnt))
				{
					EffectObject=((GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/RyuHisyouAT",typeof(GameObject))));
					EffectObject.transform.localPosition=(((Transform)GameMain.insSubDragon.GetComponent(typeof(Transform))).localPosition+new UnityEngine.Vector3(((float)0),0.3f,(0-0.3f)));
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+(GameMain.data.dragonName+"从天而降的一击！\n"));
					Damage=((int)(((GameMain.data.at+GameMain.data.addAt)*1.5f)));
					GameMain.data.mon_hp=(GameMain.data.mon_hp-Damage);
					Owner.Lbl_BattleMsg.text=(Owner.Lbl_BattleMsg.text+((GameMain.data.mon_name+"受到了")+Damage+"的伤害\n"));
					Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(Damage));
					return Yield(29,new UnityEngine.WaitForSeconds(1f));
				}
			}
			if ((resumeState==29))
			{
				if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
				{
					return false;
				}
			}
			// If the dragon is still jumping, asleep or stunned, btnCom1_Click is invoked.
			// Otherwise btnCom[3] is turned on while the battle continues, setNumber is reset to 0
			// and the data is saved.
			if ((((0!=GameMain.data.jumpCnt) || (0!=GameMain.data.sleepCnt)) || (0!=GameMain.data.stanCnt)))
			{
				Owner.btnCom1_Click();
			}
			else
			{
				if ((((0<GameMain.data.hp) && (0<GameMain.data.mon_hp)) && (6!=GameMain.data.setCom)))
				{
					Owner.BtnON(Owner.btnCom[3]);
				}
				GameMain.data.setNumber=0;
				GameMain.data.DataSave();
			}
			// With none of those three counters set and the battle still running, the routine
			// restores normal time scale and the card UI. The speed object is hidden and the card
			// background collider is turned off.
			if ((((0==GameMain.data.stanCnt) && (0==GameMain.data.sleepCnt)) && (0==GameMain.data.jumpCnt)))
			{
				if (((GameMain.data.hp<=0) || (GameMain.data.mon_hp<=0) || (6==GameMain.data.setCom)))
				{
					return false;
				}
				UnityEngine.Time.timeScale=((float)1);
				Owner.objBattleSpeed.SetActiveRecursively(false);
				Owner.objBattleCardBG.collider.enabled=false;
				Owner.objBattleCard.SetActive(true);
				Owner.objBtlCardProtect.SetActive(false);
			}
			// State 1 marks the routine as finished, so any later MoveNext returns false at the
			// top.
			YieldDefault(1);
			return false;
		}
	}
    }
    [System.Serializable]
    internal sealed class BattleDamMonPlayGenerator : GenericGenerator<WaitForSeconds>{
        /// <summary>
        /// Damage value shown on the monster's damage label.
        /// </summary>
        internal int Damage;
        internal GameMain Owner;
	
		public BattleDamMonPlayGenerator(int dam, GameMain self_){
			Damage=dam;
			Owner=self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BattleDamMonPlayEnumerator(Damage,Owner);
		}

        [System.Serializable]
        internal sealed class BattleDamMonPlayEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator{
            /// <summary>
            /// Tween components taken from objDamMoji, kept across pauses.
            /// </summary>
            internal TweenScale DamageScaleTween;
            internal TweenAlpha DamageAlphaTween;
            internal Animation EnemyAnimation;
            /// <summary>
            /// Counts completed blink cycles of the monster model, from 0 to 4.
            /// </summary>
            internal int FlashCount;
            internal int Damage;
            internal GameMain Owner;
            public BattleDamMonPlayEnumerator(int dam, GameMain self_){
                Damage=dam;
                Owner=self_;
            }
		
		public override bool MoveNext()
		{
			// State 2 is the hidden half of a blink and state 3 the visible half. The default case
			// is the first call, and 1 means finished.
			switch (_state)
			{
			case 1:
				return false;
			case 2:
				// Restores full scale to end the hidden half of a blink, then waits 0.05 s before
				// counting the cycle.
				GameMain.insSubDragon.transform.localScale=new UnityEngine.Vector3(((float)1),((float)1),((float)1));
				return Yield(3,new UnityEngine.WaitForSeconds(0.05f));
			case 3:
				FlashCount++;
				break;
			default:
				DamageScaleTween=null;
				DamageAlphaTween=null;
				EnemyAnimation=null;
				Owner.objDamMoji.SetActive(true);
				((UILabel)Owner.objDamMoji.GetComponent(typeof(UILabel))).text=System.Convert.ToString(Damage);
				DamageScaleTween=((TweenScale)Owner.objDamMoji.GetComponent(typeof(TweenScale)));
				// The tweens are reset before each play, so repeated hits restart the pop and fade
				// from the beginning.
				DamageScaleTween.Reset();
				DamageScaleTween.Play(true);
				DamageAlphaTween=((TweenAlpha)Owner.objDamMoji.GetComponent(typeof(TweenAlpha)));
				DamageAlphaTween.Reset();
				DamageAlphaTween.Play(true);
				GameMain.SoundEffect=((AudioClip)UnityEngine.Resources.Load("Sound/A5_04104",typeof(AudioClip)));
				Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect,null,Owner.transform.position,((float)1),false,true));
				FlashCount=0;
				break;
			}
			// Each cycle scales the model to zero on x and y for 0.05 s, then back to full for
			// 0.05 s, so four cycles take about 0.4 s. If insSubDragon is null, the loop counts
			// through without waiting.
			for (; (FlashCount<4); FlashCount++)
			{
				if ((GameMain.insSubDragon!=null))
				{
					// The z scale stays at 1, and only x and y are zeroed to hide the model.
					GameMain.insSubDragon.transform.localScale=new UnityEngine.Vector3(((float)0),((float)0),((float)1));
					return Yield(2,new UnityEngine.WaitForSeconds(0.05f));
				}
			}
			EnemyAnimation=((Animation)GameMain.anmDragon.GetComponent(typeof(Animation)));
			EnemyAnimation.Stop();
			// Integer division: with a max hp of 100, the "down" animation plays at 33 hp or less.
			// The max-hp bonus is not counted.
			if ((GameMain.data.mon_hp<=(GameMain.data.mon_hpMax/3)))
			{
				if (!(EnemyAnimation.IsPlaying("down")))
				{
					EnemyAnimation.Play("down");
				}
			}
			// Only after the blinking does this start BattleJudgment, so the judgment follows the
			// damage display.
			Owner.StartCoroutine_Auto(Owner.BattleJudgment());
			YieldDefault(1);
			return false;
		}
	}
    }
    [System.Serializable]
    internal sealed partial class BtnBattleClickGenerator : GenericGenerator<WaitForSeconds>{
        /// <summary>
        /// GameMain whose btnBattle_click routine each enumerator wraps.
        /// </summary>
        internal GameMain Owner;
	
		public BtnBattleClickGenerator(GameMain self_){
			Owner=self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BtnBattleClickEnumerator(Owner);
		}

        [System.Serializable]
        internal sealed partial class BtnBattleClickEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator{
            internal GameMain Owner;
            public BtnBattleClickEnumerator(GameMain self_){
                Owner=self_;
            }
            /// <summary>
            /// Created on the first MoveNext, so building the enumerator does not start
            /// btnBattle_click.
            /// </summary>
            internal IEnumerator Body;
            // The body is btnBattle_click; each wait it yields is handed on.
            public override bool MoveNext(){
                if (Body == null) Body = Owner.btnBattle_click();
                // A yielded value that is not a WaitForSeconds is passed on as null by the
                // as-cast. The wrapper ends as soon as the body ends.
                return Body.MoveNext() && Yield(1, Body.Current as WaitForSeconds);
            }
        }
    }
}
