/*
 * Resolves the end of a battle as a timed Unity coroutine: an enumerator moves through numbered
 * states and yields a WaitForSeconds between stages, reading and writing the shared static
 * GameMain.data record as it goes. From its first state it picks one of four outcomes: the player
 * survives while the monster is still alive, the player is revived with item 23, the player is
 * defeated or surrenders, or the player wins. Defeat plays gameover music, fades, and shows a
 * story-dependent message before restarting the main scene. Victory heals early in the story,
 * counts kills, awards a drop and then moves to a story event, a rematch or the map. A second
 * generator declares per-run fields for end-of-turn logic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#pragma warning disable 1591

public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// Each GetEnumerator call returns a new enumerator bound to the same GameMain, so every run
	/// starts from state 0 with fresh fields.
	/// </summary>
	[Serializable]
	internal sealed class BattleJudgmentGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal GameMain owner;

		public BattleJudgmentGenerator(GameMain self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BattleJudgmentGenerator.BattleJudgmentEnumerator(this.owner);
		}

		[Serializable]
		internal sealed class BattleJudgmentEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// Per-run scratch fields. Begin resets them, so a reused enumerator object carries
			/// nothing over from an earlier battle.
			/// </summary>
			internal GameObject healEffect;

			internal TweenScale resultScale;

			internal TweenAlpha resultAlpha;

			internal int randomItemId;

			internal int reviveItemCount;

			internal int killSlot;

			internal GameMain owner;

			public BattleJudgmentEnumerator(GameMain self_)
			{
				this.owner = self_;
			}

			/// <summary>
			/// Each case runs one stage and returns the result of Yield(next, wait), which records
			/// the next state and the delay. States 2 and 4 and state 8 end the run, and so does
			/// any state the switch does not list.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					return this.Begin();
				// After a revival, state 2 refreshes the battle display with the restored HP and
				// ends the coroutine, so the battle goes on.
				case 2:
					this.owner.BattleParam();
					return false;
				// State 3 starts a 4-second fade and waits 6 seconds, so the fade finishes before
				// the scene is torn down.
				case 3:
					this.owner.StartCoroutine_Auto(this.owner.FadeIn(4f));
					return this.Yield(4, new WaitForSeconds(6f));
				case 4:
					return this.ReturnAfterDefeat();
				case 5:
					return this.PlayVictoryMusic();
				case 6:
					return this.CountVictory();
				// The victory path fades for 2 seconds and waits 3 seconds before leaving the
				// battle.
				case 7:
					this.owner.StartCoroutine_Auto(this.owner.FadeIn(2f));
					return this.Yield(8, new WaitForSeconds(3f));
				case 8:
					return this.LeaveBattle();
				default:
					return false;
				}
			}

			/// <summary>
			/// Records state 1, which MoveNext sends to its default branch, and returns false so
			/// that enumeration stops here.
			/// </summary>
			private bool Finish()
			{
				this.YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Entry stage. HP is clamped to 0 before BattleParam so the display never shows a
			/// negative value.
			/// </summary>
			private bool Begin()
			{
				this.healEffect = null;
				this.resultScale = null;
				this.resultAlpha = null;
				this.randomItemId = 0;
				this.reviveItemCount = 0;
				this.killSlot = 0;
				if (GameMain.data.hp <= 0)
				{
					GameMain.data.hp = 0;
				}
				this.owner.BattleParam();
				// Command 6 is treated as surrender, so it skips the revival check even when HP is
				// positive.
				if (GameMain.data.hp > 0 && GameMain.data.setCom != 6)
				{
					return this.CheckMonsterDefeated();
				}
				// CheakItem(23) returns the count of the revival item. Surrender ignores it, and a
				// count of 0 leads straight to defeat.
				this.reviveItemCount = this.owner.CheakItem(23);
				if (GameMain.data.setCom == 6 || this.reviveItemCount < 1)
				{
					return this.Defeated();
				}
				// The heal effect is parented to the player's effect anchor and zeroed locally, so
				// it plays at that anchor.
				this.healEffect = (GameObject)UnityEngine.Object.Instantiate(((GameObject)Resources.Load("Effect/Heal2", typeof(GameObject))));
				((Transform)this.healEffect.GetComponent(typeof(Transform))).parent = this.owner.objMyEffectPosition;
				this.healEffect.transform.localPosition = new Vector3(0f, 0f, 0f);
				this.owner.LostItem(23, 1);
				// Integer division revives at a third of max HP, with a floor of 1. For example,
				// hpMax 10 gives 3 and hpMax 2 gives 0, which is raised to 1.
				GameMain.data.hp = GameMain.data.hpMax / 3;
				if (GameMain.data.hp <= 1)
				{
					GameMain.data.hp = 1;
				}
				this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.dragonName, "用尽了力气\n");
				GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
				this.owner.StartCoroutine_Auto(this.owner.PlayAudioClip(GameMain.SoundEffect, null, this.owner.transform.position, 1f, false, true));
				this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("不过，复活之玉闪闪发亮，给", GameMain.data.dragonName), "注入了力量！\n"));
				this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.dragonName, "复活了，复活之玉粉碎了…\n"));
				// Waits 1.5 seconds so the revival message and sound play out before state 2.
				return this.Yield(2, new WaitForSeconds(1.5f));
			}

			/// <summary>
			/// Defeat or surrender. It locks the battle UI, resets the game-speed scale and saves
			/// before any message or music, so the saved record already holds the reset values.
			/// </summary>
			private bool Defeated()
			{
				this.owner.objBattleSpeed.SetActiveRecursively(false);
				this.owner.objBattleCardBG.collider.enabled = false;
				Time.timeScale = 1f;
				// Setting mp to 0 also clears the win counter that LeaveBattle keeps in mp for
				// monster 414.
				GameMain.data.mp = 0;
				GameMain.mainSceneflg = true;
				GameMain.data.setMode = 0;
				GameMain.data.setNumber = 0;
				GameMain.data.atImp = 9;
				GameMain.data.magicImp = 9;
				GameMain.data.gardImp = 9;
				this.owner.BtnOFF(this.owner.btnCom[3]);
				GameMain.data.DataSave();
				this.owner.objBtlCardProtect.SetActive(true);
				this.owner.objBattleCard.SetActive(false);
				// On surrender the message replaces the battle log. On a knockout it is appended
				// to it.
				if (GameMain.data.setCom == 6)
				{
					this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.dragonName, "投降了\n");
				}
				else
				{
					this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.dragonName, "用尽了力气\n"));
				}
				GameMain.nowMusic = "gameover";
				GameMain.music = (AudioClip)Resources.Load("Music/gameover", typeof(AudioClip));
				this.owner.StartCoroutine_Auto(this.owner.PlayAudioClip(GameMain.music, null, this.owner.transform.position, 1f, true, false));
				// When systemTextFlg is 0, the main-story text, message index and event wait are
				// restored so the main scene resumes from them.
				if (GameMain.systemTextFlg == 0)
				{
					GameMain.setText = GameMain.orignalText;
					this.owner.messageCount = this.owner.mainMsgCnt;
					this.owner.iventWait = this.owner.mainIventWait;
				}
				return this.Yield(3, new WaitForSeconds(1f));
			}

			/// <summary>
			/// Runs after the defeat fade. It swaps to the root camera, removes the sub-dragon, and
			/// picks the return message from the current story flag, using 0 for any flag not
			/// listed.
			/// </summary>
			private bool ReturnAfterDefeat()
			{
				if (GameMain.eventBG)
				{
					UnityEngine.Object.Destroy(GameMain.eventBG);
				}
				this.owner.objBattleCamera.SetActive(false);
				this.owner.objRootCamera.SetActive(true);
				UnityEngine.Object.Destroy(GameMain.insSubDragon, 0f);
				this.owner.StartCoroutine_Auto(this.owner.FadeOut(1f));
				GameMain.mainSceneflg = false;
				if (GameMain.data.storyFlg == 30)
				{
					this.owner.Etc_massage(1);
				}
				else if (GameMain.data.storyFlg == 35)
				{
					this.owner.Etc_massage(5);
				}
				else if (GameMain.data.storyFlg == 110)
				{
					this.owner.Etc_massage(10);
				}
				else if (GameMain.data.storyFlg == 130)
				{
					this.owner.Etc_massage(11);
				}
				else if (GameMain.data.storyFlg == 170)
				{
					this.owner.Etc_massage(12);
				}
				else if (GameMain.data.storyFlg == 371)
				{
					this.owner.Etc_massage(15);
				}
				else if (GameMain.data.storyFlg == 551)
				{
					this.owner.Etc_massage(17);
				}
				else if (GameMain.data.storyFlg == 650)
				{
					this.owner.Etc_massage(16);
				}
				else if (GameMain.data.storyFlg == 310)
				{
					this.owner.Etc_massage(14);
				}
				else
				{
					this.owner.Etc_massage(0);
				}
				// HP is raised to 1 before saving so the player never re-enters the main scene
				// with 0 HP.
				if (GameMain.data.hp <= 0)
				{
					GameMain.data.hp = 1;
				}
				GameMain.data.DataSave();
				this.owner.StartCoroutine_Auto(this.owner.StartMain());
				return this.Finish();
			}

			/// <summary>
			/// Runs only when the player is still standing.
			/// </summary>
			private bool CheckMonsterDefeated()
			{
				// While the monster has HP left, the coroutine just ends and the battle continues.
				if (GameMain.data.mon_hp > 0)
				{
					return this.Finish();
				}
				this.owner.objBattleSpeed.SetActiveRecursively(false);
				this.owner.objBattleCardBG.collider.enabled = false;
				Time.timeScale = 1f;
				// storyStopflg is raised at the start of victory handling, before any post-battle
				// routing.
				this.owner.storyStopflg = true;
				GameMain.mainSceneflg = true;
				GameMain.data.setMode = 0;
				GameMain.data.setNumber = 0;
				GameMain.data.atImp = 9;
				GameMain.data.magicImp = 9;
				GameMain.data.gardImp = 9;
				this.owner.BtnOFF(this.owner.btnCom[3]);
				GameMain.data.DataSave();
				this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.mon_name, "被打倒了！\n");
				UnityEngine.Object.Destroy(GameMain.insSubDragon, 0f);
				return this.Yield(5, new WaitForSeconds(0.5f));
			}

			/// <summary>
			/// Up to story flag 40, a win fully restores HP and redraws the status label as
			/// hpMax/hpMax.
			/// </summary>
			private bool PlayVictoryMusic()
			{
				if (GameMain.data.storyFlg <= 40)
				{
					this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, "HP全部回复了！\n");
					this.owner.Lbl_BattleSta.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(GameMain.data.dragonName, "\nHP:"), GameMain.data.hpMax), "/"), GameMain.data.hpMax);
					GameMain.data.hp = GameMain.data.hpMax;
				}
				GameMain.nowMusic = "The-Win_F";
				GameMain.music = (AudioClip)Resources.Load("Music/The-Win_F", typeof(AudioClip));
				this.owner.StartCoroutine_Auto(this.owner.PlayAudioClip(GameMain.music, null, this.owner.transform.position, 1f, true, false));
				return this.Yield(6, new WaitForSeconds(1f));
			}

			/// <summary>
			/// Folds a monster ID into a kill-count slot by subtracting 300, then 200, then 100,
			/// each at most once. Then IDs 6 and 7 map to 1 and 2, and 10, 15 and 17 map to 5. For
			/// example, 414 becomes 114 and then 14, and 210 becomes 10 and then 5.
			/// </summary>
			private bool CountVictory()
			{
				this.killSlot = GameMain.data.mon_ID;
				if (this.killSlot >= 300)
				{
					this.killSlot -= 300;
				}
				if (this.killSlot >= 200)
				{
					this.killSlot -= 200;
				}
				if (this.killSlot >= 100)
				{
					this.killSlot -= 100;
				}
				if (this.killSlot == 6)
				{
					this.killSlot = 1;
				}
				if (this.killSlot == 7)
				{
					this.killSlot = 2;
				}
				if (this.killSlot == 10)
				{
					this.killSlot = 5;
				}
				if (this.killSlot == 15)
				{
					this.killSlot = 5;
				}
				if (this.killSlot == 17)
				{
					this.killSlot = 5;
				}
				// The count stops at 99999. A slot already at 99999 gains nothing.
				GameMain.data.killCnt[this.killSlot] += ((GameMain.data.killCnt[this.killSlot] < 99999) ? 1 : 0);
				// Late in the story, slot 20 reports its total and how many wins remain until the
				// next multiple of 100. For example, 37 wins shows 63 more.
				if (GameMain.data.storyFlg >= 700 && this.killSlot == 20)
				{
					this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("总共获胜", GameMain.data.killCnt[this.killSlot]), "次\u3000拉基尔变得更强了\n"));
					// At an exact multiple of 100, no remaining count is shown, because that win
					// awards the prize below.
					if (GameMain.data.killCnt[this.killSlot] % 100 != 0)
					{
						this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("再赢", 100 - GameMain.data.killCnt[this.killSlot] % 100), "次，就给你好东西。\n"));
					}
				}
				// Monsters 414 and 415, and slots above 17, do not get the general total-wins
				// line.
				if (GameMain.data.mon_ID != 414 && GameMain.data.mon_ID != 415 && this.killSlot <= 17)
				{
					this.owner.Lbl_BattleMsg.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.owner.Lbl_BattleMsg.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("\n总共获胜", GameMain.data.killCnt[this.killSlot]), "次！\n"));
				}
				// An item ID of 900 or higher means no drop, and the record is only saved.
				if (GameMain.data.mon_getItem < 900)
				{
					// Slot 20 gives item 30 only on every hundredth win.
					if (this.killSlot == 20)
					{
						if (GameMain.data.killCnt[this.killSlot] % 100 == 0)
						{
							this.owner.GetItem(30, 1);
							this.owner.objBtlResult.SetActive(true);
							this.owner.icoBtlResult.spriteName = "IconItem30";
						}
					}
					else if (GameMain.data.mon_ID == 114)
					{
						// Range(0, 10) yields 0 to 9, so monster 114 drops item 8 80% of the time
						// and item 23 otherwise.
						if (UnityEngine.Random.Range(0, 10) < 8)
						{
							this.owner.GetItem(8, 1);
							this.owner.objBtlResult.SetActive(true);
							this.owner.icoBtlResult.spriteName = "IconItem8";
						}
						else
						{
							this.owner.GetItem(23, 1);
							this.owner.objBtlResult.SetActive(true);
							this.owner.icoBtlResult.spriteName = "IconItem23";
						}
					}
					else if (UnityEngine.Random.Range(0, 2) >= 1)
					{
						// Reached on a 50% roll. IDs up to 5, and 100 to 105, draw from 7 to 11
						// (max exclusive), and a roll of 8 is replaced by 27 or 28 at even odds.
						// Every other monster gets 27 or 28 directly.
						if (GameMain.data.mon_ID <= 5 || (GameMain.data.mon_ID >= 100 && GameMain.data.mon_ID <= 105))
						{
							this.randomItemId = UnityEngine.Random.Range(7, 12);
							if (this.randomItemId == 8)
							{
								if (UnityEngine.Random.Range(0, 2) >= 1)
								{
									this.randomItemId = 27;
								}
								else
								{
									this.randomItemId = 28;
								}
							}
						}
						else if (UnityEngine.Random.Range(0, 2) >= 1)
						{
							this.randomItemId = 27;
						}
						else
						{
							this.randomItemId = 28;
						}
						this.owner.GetItem(this.randomItemId, 1);
						this.owner.objBtlResult.SetActive(true);
						this.owner.icoBtlResult.spriteName = Boo.Lang.Runtime.RuntimeServices.op_Addition("IconItem", this.randomItemId);
					}
					else
					{
						// On the other half of the roll, the monster's own configured item is
						// given.
						UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition("获得道具:", GameMain.data.mon_getItem));
						this.owner.GetItem(GameMain.data.mon_getItem, 1);
						this.owner.objBtlResult.SetActive(true);
						this.owner.icoBtlResult.spriteName = Boo.Lang.Runtime.RuntimeServices.op_Addition("IconItem", GameMain.data.mon_getItem);
					}
					// Saves after the drop so the item and kill count persist, then restarts both
					// tweens on the result icon.
					GameMain.data.DataSave();
					this.resultScale = (TweenScale)this.owner.objBtlResult.GetComponent(typeof(TweenScale));
					this.resultScale.Reset();
					this.resultScale.Play(true);
					this.resultAlpha = (TweenAlpha)this.owner.objBtlResult.GetComponent(typeof(TweenAlpha));
					this.resultAlpha.Reset();
					this.resultAlpha.Play(true);
				}
				else
				{
					GameMain.data.DataSave();
				}
				return this.Yield(7, new WaitForSeconds(1f));
			}

			/// <summary>
			/// Routes out of a won battle. The event background is kept only for monster 414, whose
			/// rematch loop reuses it.
			/// </summary>
			private bool LeaveBattle()
			{
				this.owner.objBattleCamera.SetActive(false);
				if (GameMain.data.mon_ID != 414 && GameMain.eventBG)
				{
					UnityEngine.Object.Destroy(GameMain.eventBG);
				}
				// Monster 11 advances the story and returns to the main scene rather than to an
				// event.
				if (GameMain.data.mon_ID == 11)
				{
					GameMain.data.storyFlg++;
					GameMain.setText = GameMain.orignalText;
					this.owner.messageCount = this.owner.mainMsgCnt;
					this.owner.iventWait = this.owner.mainIventWait;
					this.owner.objRootCamera.SetActive(true);
					GameMain.mainSceneflg = false;
					if (GameMain.eventBG)
					{
						UnityEngine.Object.Destroy(GameMain.eventBG);
					}
					this.owner.StartCoroutine_Auto(this.owner.StartMain());
					this.owner.StartCoroutine_Auto(this.owner.FadeOut(2.5f));
				}
				else if (GameMain.data.mon_ID == 414)
				{
					// mp counts consecutive 414 wins. The tenth win sets bit 28 of turnPoint,
					// clears the count and goes to the map.
					GameMain.data.mp++;
					if (GameMain.data.mp >= 10)
					{
						GameMain.data.turnPoint |= 268435456;
						GameMain.data.mp = 0;
						if (GameMain.systemTextFlg == 0)
						{
							GameMain.setText = GameMain.orignalText;
							this.owner.messageCount = this.owner.mainMsgCnt;
							this.owner.iventWait = this.owner.mainIventWait;
						}
						if (GameMain.eventBG)
						{
							UnityEngine.Object.Destroy(GameMain.eventBG);
						}
						this.owner.StartCoroutine_Auto(this.owner.Map_Init());
						this.owner.StartCoroutine_Auto(this.owner.FadeOut(1f));
						// This exits without Finish. A plain false still ends the enumeration.
						return false;
					}
					// Fewer than 10 wins reloads monster 14 (414 minus 400) and starts another
					// battle.
					this.owner.StartCoroutine_Auto(this.owner.FadeOut(1f));
					this.owner.MonsterDataSet(GameMain.data.mon_ID - 400);
					this.owner.StartCoroutine_Auto(this.owner.btnBattle_click());
				}
				else if (GameMain.data.mon_ID < 100 || (GameMain.data.mon_ID > 300 && GameMain.data.mon_ID < 400))
				{
					// IDs below 100, or from 301 to 399, advance the story flag by one and
					// continue the current event.
					GameMain.data.storyFlg++;
					GameMain.mainSceneflg = false;
					this.owner.StartCoroutine_Auto(this.owner.Ivent_Click());
					this.owner.StartCoroutine_Auto(this.owner.FadeOut(2.5f));
				}
				else if (GameMain.data.mon_ID >= 200 && GameMain.data.mon_ID <= 299)
				{
					// IDs 200 to 299 take the same story-advancing route.
					GameMain.data.storyFlg++;
					GameMain.mainSceneflg = false;
					this.owner.StartCoroutine_Auto(this.owner.Ivent_Click());
					this.owner.StartCoroutine_Auto(this.owner.FadeOut(2.5f));
				}
				else
				{
					// All other IDs, such as 100 to 199 or exactly 300, return to the map,
					// restoring main text first when systemTextFlg is 0.
					if (GameMain.systemTextFlg == 0)
					{
						GameMain.setText = GameMain.orignalText;
						this.owner.messageCount = this.owner.mainMsgCnt;
						this.owner.iventWait = this.owner.mainIventWait;
					}
					this.owner.StartCoroutine_Auto(this.owner.Map_Init());
					this.owner.StartCoroutine_Auto(this.owner.FadeOut(1f));
				}
				// Ends the coroutine after the follow-up coroutines have been started on the
				// owner.
				return this.Finish();
			}
		}
	}

	[Serializable]
	internal sealed partial class BattleTurnEndLogicGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// As with the judgment generator, each enumeration gets its own enumerator holding the
		/// owner reference.
		/// </summary>
		internal GameMain owner;

		public BattleTurnEndLogicGenerator(GameMain self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BattleTurnEndLogicGenerator.BattleTurnEndLogicEnumerator(this.owner);
		}

		[Serializable]
		internal sealed partial class BattleTurnEndLogicEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// Per-run damage values and effect object, kept as fields so they stay available
			/// across yields of the enumerator.
			/// </summary>
			internal int MonsterDamage;

			internal int DragonDamage;

			internal int Damage;

			internal GameObject EffectObject;

			internal GameMain Owner;

			public BattleTurnEndLogicEnumerator(GameMain self_)
			{
				this.Owner = self_;
			}
		}
	}
}
#pragma warning restore 1591
