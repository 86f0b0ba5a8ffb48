/*
 * Runs the eat-item action as a stepped enumerator. MoveNext lazily creates the UseItem sequence
 * and forwards each WaitForSeconds it yields. UseItem reads the item id at ItemIndex and branches
 * on it: it may raise an attribute, change the body, raise or restore stats, or pay out coins, and
 * most branches consume one of the item. Body changes pass Slot and Total through ApplyBody, and
 * PlayBodyChange then uses Total to pick the learned skills. After the branch, hp is clamped, the
 * panel tweens replay, data is saved, the item list is redrawn, and a set GameMain.rockFlg adds a
 * 1.5-second hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameMain : MonoBehaviour {

	internal sealed partial class EatItemGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class EatItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>
		{
			/// <summary>
			/// Indexed like zokusei, CrushTexts and BirthItems, so one attribute index selects the
			/// matching entry in each array.
			/// </summary>
			private static readonly string[] AttributeNames = { "火", "水", "木", "光", "闇" };

			private static readonly string[] CrushTexts = {
				"熊熊燃烧的火之力聚集起来\n无法忍耐这过于强大的力量\n",
				"潺潺流淌的水之力聚集起来\n无法忍耐这过于强大的力量\n",
				"高耸入云的木之力聚集起来\n无法忍耐这过于强大的力量\n",
				"明亮圣洁的光之力聚集起来\n无法忍耐这过于强大的力量\n",
				"深邃悠远的暗之力聚集起来\n无法忍耐这过于强大的力量\n"
			};

			// Stone item born from each fully raised attribute.
			private static readonly int[] BirthItems = { 17, 18, 19, 21, 20 };

			// Base body of the line that items 17 to 21 cycle through.
			private static readonly int[] BodyLines = { 0, 1, 2, 4, 3 };

			/// <summary>
			/// Stays null until the first MoveNext, which creates it; each later call advances the
			/// same sequence.
			/// </summary>
			private IEnumerator<WaitForSeconds> steps;

			/// <summary>
			/// After steps is exhausted, YieldDefault(1) sets state 1, and any later call returns
			/// false without touching steps.
			/// </summary>
			public override bool MoveNext() {
				if (_state == 1) {
					return false;
				}
				if (steps == null) {
					steps = UseItem();
				}
				if (steps.MoveNext()) {
					return Yield(2, steps.Current);
				}
				YieldDefault(1);
				return false;
			}

			private IEnumerator<WaitForSeconds> UseItem() {
				// The shared fields are reset first so that values from an earlier use cannot leak
				// into this one.
				Index = 0;
				Counter = 0;
				Slot = 0;
				Total = 0;
				ScaleTween = null;
				AlphaTween = null;
				Target = null;
				// Integer division: hpMax 200, at 50, df 40 and speed 10 sum to 300, and 300 / 15
				// gives Level 20, which passes the Lv20 gate in RaiseAttribute.
				Level = (GameMain.data.hpMax + GameMain.data.at + GameMain.data.df + GameMain.data.speed) / 15;
				PlaySound("Sound/A_OK");
				Owner.objItemUse.SetActive(true);
				ItemId = GameMain.data.item[ItemIndex];
				if (ItemId >= 0 && ItemId <= 4) {
					RaiseAttribute(ItemId);
					PlayEatAnimation();
				} else if (ItemId == 5) {
					// If an attribute is full and its birth item is not held, the item is crushed
					// with that attribute's text; otherwise the body is recomputed. The item is
					// lost in both cases.
					int full = FindFullAttribute();
					if (full >= 0) {
						Owner.LblItemUse.text = CrushTexts[full] + GameMain.data.itemName[5] + "粉碎了。";
					} else {
						Index = Owner.ZokuseiReturn();
						if (GameMain.data.nowBodyID == Index) {
							Owner.LblItemUse.text = "属性值不足以\n使模样改变…";
						} else {
							Owner.Abilityp(false, GameMain.data.nowBodyID);
							Owner.Abilityp(true, Index);
							GameMain.data.nowBodyID = Index;
							ApplyBody(Index);
							// Forwarding each step of the nested sequence makes MoveNext see the
							// body-change waits as its own.
							IEnumerator<WaitForSeconds> change = PlayBodyChange();
							while (change.MoveNext()) {
								yield return change.Current;
							}
						}
					}
					Owner.LostItem(GameMain.data.item[ItemIndex], 1);
				} else if (ItemId == 6) {
					// Unlike item 5, a full attribute grants the birth item here and sets rockFlg
					// for the closing hold. The body-change path also respawns the dragon, and it
					// keeps the item unless Random.Range(0, 5) returns 1, a one-in-five chance.
					int full = FindFullAttribute();
					if (full >= 0) {
						GameMain.rockFlg = true;
						PlaySound("Music/The-Win_F");
						Owner.GetItem(BirthItems[full], 1);
						Owner.LostItem(GameMain.data.item[ItemIndex], 1);
						Owner.LblItemUse.text = (full == 0 ? "啊，" : "啊") + GameMain.data.itemName[BirthItems[full]] + "诞生了！";
					} else {
						Index = Owner.ZokuseiReturn();
						if (GameMain.data.nowBodyID == Index) {
							Owner.LblItemUse.text = "属性值不足以\n使模样改变…";
						} else {
							Owner.Abilityp(false, GameMain.data.nowBodyID);
							Owner.Abilityp(true, Index);
							GameMain.data.nowBodyID = Index;
							ApplyBody(Index);
							IEnumerator<WaitForSeconds> change = PlayBodyChange();
							while (change.MoveNext()) {
								yield return change.Current;
							}
							RespawnDragon();
						}
						if (Random.Range(0, 5) == 1) {
							Owner.LostItem(GameMain.data.item[ItemIndex], 1);
							Owner.LblItemUse.text += "\n道具粉碎了…";
						}
					}
				} else if (ItemId == 7) {
					// Integer Random.Range excludes its upper bound, so this yields 1 or 2; the
					// 50–100 range yields 50–99 and the 5–8 range yields 5–7.
					Counter = Random.Range(1, 3);
					GameMain.data.hpMax = GameMain.data.hpMax + Counter;
					// Raising hp by the same amount keeps the gap to hpMax unchanged.
					GameMain.data.hp = GameMain.data.hp + Counter;
					FinishFood("HP最大值提升了 +" + Counter + " ！！");
				} else if (ItemId == 8) {
					Counter = Random.Range(50, 100);
					GameMain.data.hp = GameMain.data.hp + Counter;
					if (GameMain.data.hpMax < GameMain.data.hp) {
						GameMain.data.hp = GameMain.data.hpMax;
					}
					FinishFood("伤口痊愈了 +" + Counter + " ！");
				} else if (ItemId == 9) {
					Counter = Random.Range(1, 3);
					GameMain.data.at = GameMain.data.at + Counter;
					FinishFood("攻击提升了 +" + Counter + " ！！");
				} else if (ItemId == 10) {
					Counter = Random.Range(1, 3);
					GameMain.data.df = GameMain.data.df + Counter;
					FinishFood("防御提升了 +" + Counter + " ！！");
				} else if (ItemId == 11) {
					Counter = Random.Range(1, 3);
					GameMain.data.speed = GameMain.data.speed + Counter;
					FinishFood("回复提升了 +" + Counter + " ！！");
				} else if (ItemId == 12) {
					Counter = Random.Range(5, 8);
					GameMain.data.hpMax = GameMain.data.hpMax + Counter;
					GameMain.data.hp = GameMain.data.hp + Counter;
					FinishFood("HP最大值提升了 +" + Counter + " ！！");
				} else if (ItemId == 13) {
					GameMain.data.hp = GameMain.data.hpMax;
					FinishFood("伤口完全痊愈了！");
				} else if (ItemId == 14) {
					Counter = Random.Range(5, 8);
					GameMain.data.at = GameMain.data.at + Counter;
					FinishFood("攻击提升了 +" + Counter + " ！！");
				} else if (ItemId == 15) {
					Counter = Random.Range(5, 8);
					GameMain.data.df = GameMain.data.df + Counter;
					FinishFood("防御提升了 +" + Counter + " ！！");
				} else if (ItemId == 16) {
					Counter = Random.Range(5, 8);
					GameMain.data.speed = GameMain.data.speed + Counter;
					FinishFood("回复提升了 +" + Counter + " ！！");
				} else if (ItemId >= 17 && ItemId <= 21) {
					// The body cycles base, base+10, base+20, then back to base. For item 20, the
					// line is 4: body 4 becomes 14, 14 becomes 24, and any other body, including
					// 24, becomes 4.
					int line = BodyLines[ItemId - 17];
					// The old body id gets Abilityp(false) before it changes and the new one gets
					// Abilityp(true) after, the same pairing the other body branches use.
					Owner.Abilityp(false, GameMain.data.nowBodyID);
					if (GameMain.data.nowBodyID == line) {
						GameMain.data.nowBodyID = line + 10;
					} else if (GameMain.data.nowBodyID == line + 10) {
						GameMain.data.nowBodyID = line + 20;
					} else {
						GameMain.data.nowBodyID = line;
					}
					Owner.Abilityp(true, GameMain.data.nowBodyID);
					ApplyBody(GameMain.data.nowBodyID);
					IEnumerator<WaitForSeconds> change = PlayBodyChange();
					while (change.MoveNext()) {
						yield return change.Current;
					}
					RespawnDragon();
				} else if (ItemId == 22) {
					Index = 0;
					// Each attribute drops by 20 and is floored at 0.
					while (Index < GameMain.data.zokusei.Length) {
						GameMain.data.zokusei[Index] = GameMain.data.zokusei[Index] - 20;
						if (GameMain.data.zokusei[Index] < 0) {
							GameMain.data.zokusei[Index] = 0;
						}
						Index++;
					}
					FinishFood("全部属性值降低了20！");
				} else if (ItemId == 23) {
					Owner.LblItemUse.text = "这个道具看起来不能吃";
				} else if (ItemId == 24 || ItemId == 30 || ItemId == 31) {
					Owner.Abilityp(false, GameMain.data.nowBodyID);
					if (ItemId == 24) {
						// This gives 0–5 plus 0, 10 or 20; for example, 3 + 20 gives body 23.
						GameMain.data.nowBodyID = Random.Range(0, 6);
						GameMain.data.nowBodyID = GameMain.data.nowBodyID + Random.Range(0, 3) * 10;
					} else if (ItemId == 30) {
						GameMain.data.nowBodyID = 6;
					} else {
						GameMain.data.nowBodyID = 16;
					}
					Owner.Abilityp(true, GameMain.data.nowBodyID);
					ApplyBody(GameMain.data.nowBodyID);
					IEnumerator<WaitForSeconds> change = PlayBodyChange();
					while (change.MoveNext()) {
						yield return change.Current;
					}
					RespawnDragon();
					// Item 31 is not consumed.
					if (ItemId != 31) {
						Owner.LostItem(GameMain.data.item[ItemIndex], 1);
					}
				} else if (ItemId == 25) {
					// Slot is reused here as the heal amount, 1 or 2.
					Slot = Random.Range(1, 3);
					GameMain.data.hp = GameMain.data.hp + Slot;
					if (GameMain.data.hpMax < GameMain.data.hp) {
						GameMain.data.hp = GameMain.data.hpMax;
					}
					// Counter ranges over 0–999, checked in order. Exactly 1 gives 1000 coins,
					// 991–999 gives 100, 0 and 2–49 give 10, and 801–990 give 2; 50–800 gives
					// nothing. The item is consumed on every path, since FindCoins also consumes
					// it.
					Counter = Random.Range(0, 1000);
					if (Counter == 1) {
						FindCoins(1000, "Music/The-Win_F");
					} else if (Counter > 990) {
						FindCoins(100, "Music/The-Win_F");
					} else if (Counter < 50) {
						FindCoins(10, "Sound/ItemGet");
					} else if (Counter > 800) {
						FindCoins(2, "Sound/ItemGet");
					} else {
						Owner.LblItemUse.text = "什么也没抽中…\n体力微回复";
						Owner.LostItem(GameMain.data.item[ItemIndex], 1);
					}
					PlayEatAnimation();
				} else if (ItemId == 27 || ItemId == 28 || ItemId == 29) {
					Owner.LblItemUse.text = "这个道具看起来不能吃";
				}

				// This clamp covers branches that raise hp without clamping, such as items 7 and
				// 12.
				if (GameMain.data.hp > GameMain.data.hpMax) {
					GameMain.data.hp = GameMain.data.hpMax;
				}
				ScaleTween = (TweenScale)Owner.objItemUse.GetComponent(typeof(TweenScale));
				ScaleTween.Reset();
				ScaleTween.Play(true);
				AlphaTween = (TweenAlpha)Owner.objItemUse.GetComponent(typeof(TweenAlpha));
				AlphaTween.Reset();
				AlphaTween.Play(true);
				GameMain.data.DataSave();
				Owner.ItemPrint();
				if (GameMain.data.storyFlg == 3) {
					GameMain.data.storyFlg = GameMain.data.storyFlg + 1;
					Owner.iventWait = false;
				}
				// rockFlg is set only by item 6's birth path and by FindCoins; it holds 1.5 s and
				// is then cleared.
				if (GameMain.rockFlg) {
					yield return new WaitForSeconds(1.5f);
					GameMain.rockFlg = false;
				}
			}

			/// <summary>
			/// Adds 1 below zokuseiMax, heals 2–5, consumes the item, then caps the value by Level.
			/// With zokuseiMax 90, Level 15 caps at 30 and Level 30 caps at 60. The check runs
			/// after the increment, so a value reaching the cap is reassigned to it.
			/// </summary>
			private void RaiseAttribute(int attribute) {
				if (GameMain.data.zokusei[attribute] < GameMain.data.zokuseiMax) {
					GameMain.data.zokusei[attribute] = GameMain.data.zokusei[attribute] + 1;
				}
				Slot = Random.Range(2, 6);
				GameMain.data.hp = GameMain.data.hp + Slot;
				if (GameMain.data.hpMax < GameMain.data.hp) {
					GameMain.data.hp = GameMain.data.hpMax;
				}
				Owner.LostItem(GameMain.data.item[ItemIndex], 1);
				if (Level < 20 && GameMain.data.zokusei[attribute] >= GameMain.data.zokuseiMax / 3) {
					GameMain.data.zokusei[attribute] = GameMain.data.zokuseiMax / 3;
					Owner.LblItemUse.text = "HP微回复\n提升属性需要Lv20以上";
				} else if (Level < 40 && GameMain.data.zokusei[attribute] >= GameMain.data.zokuseiMax / 1.5f) {
					GameMain.data.zokusei[attribute] = (int)(GameMain.data.zokuseiMax / 1.5f);
					Owner.LblItemUse.text = "HP微回复\n提升属性需要Lv40以上";
				} else if (GameMain.data.zokusei[attribute] >= GameMain.data.zokuseiMax) {
					Owner.LblItemUse.text = "HP微回复";
				} else {
					Owner.LblItemUse.text = AttributeNames[attribute] + "属性提升1！\nHP微回复";
				}
			}

			/// <summary>
			/// Returns the first index, in array order, whose attribute is at or above zokuseiMax
			/// and whose birth item CheakItem counts as 0; returns -1 if no index qualifies.
			/// </summary>
			private int FindFullAttribute() {
				for (int i = 0; i < BirthItems.Length; i++) {
					if (GameMain.data.zokusei[i] >= GameMain.data.zokuseiMax && Owner.CheakItem(BirthItems[i]) == 0) {
						return i;
					}
				}
				return -1;
			}

			/// <summary>
			/// Setting rockFlg makes UseItem hold 1.5 s at the end; ParamOutput runs as a coroutine
			/// on Owner.
			/// </summary>
			private void FindCoins(int coins, string sound) {
				GameMain.rockFlg = true;
				GameMain.data.Gold = GameMain.data.Gold + coins;
				Owner.LostItem(GameMain.data.item[ItemIndex], 1);
				Owner.StartCoroutine_Auto(Owner.ParamOutput());
				PlaySound(sound);
				Owner.LblItemUse.text = "巧克力里面有\n[ff8800]" + coins + "硬币[-]！\n体力微回复";
			}

			private void FinishFood(string message) {
				Owner.LblItemUse.text = message;
				Owner.LostItem(GameMain.data.item[ItemIndex], 1);
				PlayEatAnimation();
			}

			/// <summary>
			/// The ones digit times 3 plus the tens digit: body 23 gives Slot 9 and Total 11, the
			/// row used in MagicName and MagicEquip.
			/// </summary>
			private void ApplyBody(int bodyId) {
				Slot = bodyId % 10 * 3;
				Total = Slot + bodyId / 10;
			}

			/// <summary>
			/// Fades panelMain from 0.75 to 0 in 0.05 s steps, then spawns the effect into Target,
			/// respawns, and plays eat, for 3.65 s of waits in total. It reads Total, so ApplyBody
			/// must run before it.
			/// </summary>
			private IEnumerator<WaitForSeconds> PlayBodyChange() {
				Owner.objItemCameraBG.SetActive(false);
				Owner.panelMain.alpha = 0.75f;
				yield return new WaitForSeconds(0.05f);
				Owner.panelMain.alpha = 0.5f;
				yield return new WaitForSeconds(0.05f);
				Owner.panelMain.alpha = 0.25f;
				yield return new WaitForSeconds(0.05f);
				Owner.panelMain.alpha = 0f;
				yield return new WaitForSeconds(0.5f);
				Target = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Effect/DragonChange", typeof(GameObject)));
				yield return new WaitForSeconds(1f);
				PlaySound("Sound/kaifuku");
				RespawnDragon();
				yield return new WaitForSeconds(1f);
				PlayEatAnimation();
				yield return new WaitForSeconds(1f);
				Owner.objItemCameraBG.SetActive(true);
				Owner.panelMain.alpha = 1f;
				PlaySound("Music/The-Win_F");
				Owner.LblItemUse.text = "模样改变了！！\n学会了" + GameMain.data.MagicName[Total][0] + "\n" + GameMain.data.MagicName[Total][1] + "\n的技能";
				GameMain.data.equipWaza[0] = GameMain.data.MagicEquip[Total][0];
				GameMain.data.equipWaza[1] = GameMain.data.MagicEquip[Total][1];
			}

			/// <summary>
			/// Order matters: the current insDragon is destroyed before DragonChange runs, and the
			/// reparent to FrameBackground reads insDragon only after that call.
			/// </summary>
			private void RespawnDragon() {
				UnityEngine.Object.Destroy(GameMain.insDragon, 0f);
				Owner.DragonChange();
				((Transform)GameMain.insDragon.GetComponent(typeof(Transform))).parent = GameMain.FrameBackground;
			}

			private void PlayEatAnimation() {
				// The Animation is fetched from the current insDragon on each call rather than
				// kept, since RespawnDragon can run between calls.
				GameMain.anmDragon = (Animation)GameMain.insDragon.GetComponent(typeof(Animation));
				GameMain.anmDragon.Stop();
				GameMain.anmDragon.Play("eat");
			}

			private void PlaySound(string path) {
				// The clip is stored in GameMain.SoundEffect before it is handed to PlayAudioClip,
				// which runs as a coroutine on Owner at its position.
				GameMain.SoundEffect = (AudioClip)Resources.Load(path, typeof(AudioClip));
				Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
			}
		}
	}
}
