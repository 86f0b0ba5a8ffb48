/*
 * Runs several timed Unity coroutines for GameMain as generator and enumerator pairs: a two-card
 * flip-and-match round, a countdown minigame that spawns random prefabs into nine holes and turns
 * per-kind counts into items, the minigame's two start buttons, and the screen changes into and
 * out of the minigame and the shop. Each generator only stores its arguments and hands out a fresh
 * enumerator whose MoveNext switches on _state. Yield(n, wait) sets the next state and gives Unity
 * a WaitForSeconds; YieldDefault(1) sets state 1, which no switch handles, so the coroutine ends.
 * They share static GameMain state: data, which is persisted with DataSave; rockFlg, a lock held
 * across the 0.41-second wait after MaskInOut; the timers gameTime and cntTime; and HoleOccupied.
 * In each screen change the second state must follow the first, because only the second state
 * clears rockFlg and swaps cameras.
 */
using UnityEngine;
using System.Collections;


    public partial class GameMain : MonoBehaviour {
        [System.Serializable]
        internal sealed partial class SelectCardGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            /// <summary>
            /// Index of the pressed card into data.card; it is also the value written into
            /// data.setCard, and CardIDtoGameObject maps it back to an object when a miss turns the
            /// pair face down.
            /// </summary>
            internal int CardIndex;

            /// <summary>
            /// The pressed card's object. Its sprite is switched to the face and its collider is
            /// turned off, so it cannot be picked again while face up.
            /// </summary>
            internal GameObject CardObject;

            internal GameMain Owner;

            public SelectCardGenerator(int num , GameObject objCard , GameMain self_ )  {
                CardIndex = num;
                CardObject = objCard;
                Owner = self_;
            }
            /// <summary>
            /// Every call builds a new enumerator from the stored arguments, so enumerating twice
            /// replays the flip from state 0 rather than resuming.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new SelectCardEnumerator(CardIndex , CardObject , Owner);
            }
            /// <summary>
            /// State machine for one card press. State 0 records the pick and, once two cards are
            /// up, plays a sound and waits one second. State 2 then applies a match and state 3
            /// turns a mismatched pair back.
            /// </summary>
            [System.Serializable]
            internal sealed class SelectCardEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                /// <summary>
                /// Scratch reference, used only while ResolveMiss walks data.setCard.
                /// </summary>
                internal GameObject CurrentCard;

                internal int LoopIndex;

                /// <summary>
                /// Values from data.card for the two picked slots. They are read only once
                /// data.cardCnt has reached 2, and equal values count as a match.
                /// </summary>
                internal byte FirstCardId;

                internal byte SecondCardId;

                /// <summary>
                /// Copy of FirstCardId taken after a match. Values 1 through 6 each select one
                /// action; any other value runs none, but the pick state is still cleared and
                /// saved.
                /// </summary>
                internal byte MatchKind;

                internal int CardIndex;

                internal GameObject CardObject;

                internal GameMain Owner;

                public SelectCardEnumerator(int num , GameObject objCard , GameMain self_ )  {
                    CardIndex = num;
                    CardObject = objCard;
                    Owner = self_;
                }

                /// <summary>
                /// Dispatches on the _state left by the previous Yield. State 1, set by Finish,
                /// falls to default and ends the coroutine.
                /// </summary>
                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return FlipCard();
                        case 2:
                        return ResolveMatch();
                        case 3:
                        return ResolveMiss();
                        default:
                        return false;
                    }
                }

                /// <summary>
                /// Example: with data.cardCnt 0 on entry, CardIndex goes into setCard[0], the count
                /// becomes 1 and the run ends. The next press stores setCard[1] and raises the
                /// count to 2, so that run goes on to compare. If the count is already 2 on entry,
                /// no card is recorded and the stored pair is compared again.
                /// </summary>
                private bool FlipCard () {
                    CurrentCard = null;
                    LoopIndex = 0;
                    FirstCardId = 0;
                    SecondCardId = 0;
                    // Only the first and second picks are recorded. setCard[cardCnt] is written
                    // before the increment, so slots 0 and 1 fill in order.
                    if (GameMain.data.cardCnt <= 1) {
                        GameMain.data.setCard[GameMain.data.cardCnt] = CardIndex;
                        GameMain.data.cardCnt = GameMain.data.cardCnt + 1;
                        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/book" , typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                        // Card values are one-based while sprite names are zero-based: a value of
                        // 3 shows the sprite card2.
                        CardObject.GetComponent<UISprite>().spriteName = "card" + (GameMain.data.card[CardIndex] - 1);
                        CardObject.collider.enabled = false;
                    }
                    // A single face-up card waits for a second press; nothing else happens in this
                    // run.
                    if (GameMain.data.cardCnt <= 1) {
                        return Finish();
                    }
                    // With two cards up, the command button is switched off and the protect object
                    // shown while the pair is judged. ResolveMiss turns the protect object off
                    // again; ResolveMatch hides objBattleCard instead.
                    Owner.BtnOFF(Owner.btnCom[3]);
                    Owner.objBtlCardProtect.SetActive(true);
                    FirstCardId = (byte)GameMain.data.card[GameMain.data.setCard[0]];
                    SecondCardId = (byte)GameMain.data.card[GameMain.data.setCard[1]];
                    // A mismatch moves to state 3 and a match to state 2, each after one second,
                    // so both faces stay shown while the sound plays.
                    if (FirstCardId != SecondCardId) {
                        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A1_20301" , typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                        return Yield(3 , new WaitForSeconds(1));
                    }
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A5_01008" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    return Yield(2 , new WaitForSeconds(1));
                }

                /// <summary>
                /// Counts completed matches in data.cardAllCnt. Example: after 5 earlier matches
                /// this one makes 6, so the counter returns to 0 and CardReset is called.
                /// </summary>
                private bool ResolveMatch () {
                    GameMain.data.cardAllCnt = GameMain.data.cardAllCnt + 1;
                    if (GameMain.data.cardAllCnt >= 6) {
                        GameMain.data.cardAllCnt = 0;
                        Owner.CardReset();
                    }
                    // Clearing cardCnt lets the next press start a new pair. The save happens
                    // before the matched action runs, so the cleared count is what this save
                    // stores.
                    GameMain.data.cardCnt = 0;
                    Owner.objBattleCard.SetActive(false);
                    GameMain.data.DataSave();
                    // Values 1, 2 and 3 trigger the command button handlers 1, 3 and 6; values 4,
                    // 5 and 6 run magic commands 0, 1 and 2.
                    MatchKind = FirstCardId;
                    if (MatchKind == 1) {
                        Owner.btnCom1_Click();
                    } else if (MatchKind == 2) {
                        Owner.btnCom3_Click();
                    } else if (MatchKind == 3) {
                        Owner.btnCom6_Click();
                    } else if (MatchKind == 4) {
                        Owner.RunMagicCom(0);
                    } else if (MatchKind == 5) {
                        Owner.RunMagicCom(1);
                    } else if (MatchKind == 6) {
                        Owner.RunMagicCom(2);
                    }
                    return Finish();
                }

                /// <summary>
                /// Turns every entry of data.setCard back to the cardUra sprite and re-enables its
                /// collider, so both cards can be picked again. It then resets the pick count,
                /// hides both card panels and runs command button 5.
                /// </summary>
                private bool ResolveMiss () {
                    LoopIndex = 0;
                    while (LoopIndex < GameMain.data.setCard.Length) {
                        CurrentCard = Owner.CardIDtoGameObject(GameMain.data.setCard[LoopIndex]);
                        CurrentCard.GetComponent<UISprite>().spriteName = "cardUra";
                        CurrentCard.collider.enabled = true;
                        LoopIndex++;
                    }
                    GameMain.data.cardCnt = 0;
                    Owner.objBattleCard.SetActive(false);
                    Owner.objBtlCardProtect.SetActive(false);
                    Owner.btnCom5_Click();
                    return Finish();
                }

                /// <summary>
                /// YieldDefault(1) moves to state 1, which MoveNext does not handle, and returning
                /// false ends the coroutine at once.
                /// </summary>
                private bool Finish () {
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// One run of the minigame loop. State 0 advances the timers and the countdown. When a
        /// round ends, states 2 to 4 show and settle the results. After a spawn, the same instance
        /// stays alive through states 5 to 7 until that one spawned object is removed.
        /// </summary>
        [System.Serializable]
        internal sealed class MoleGameLoopSequence : Boo.Lang.GenericGenerator<WaitForSeconds> {
            /// <summary>
            /// GameMain instance whose UI objects and coroutine runner the states use; all other
            /// state lives in static GameMain fields or in this enumerator.
            /// </summary>
            internal GameMain Owner;

            public MoleGameLoopSequence(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new MoleGameLoopEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class MoleGameLoopEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                /// <summary>
                /// Has two jobs: loop counter in the result steps, and the chosen hole number from
                /// TrySpawnMole until RemoveMole frees it. Nothing between the spawn and the
                /// removal may overwrite it.
                /// </summary>
                internal int Index;

                internal int Counter;

                /// <summary>
                /// The object created by this run; HideMole, ShrinkMole and RemoveMole act on it
                /// after each wait.
                /// </summary>
                internal GameObject SpawnedMole;

                /// <summary>
                /// Random pick of a count slot in the result steps, or of a prefab in TrySpawnMole.
                /// </summary>
                internal int RandomIndex;

                /// <summary>
                /// Holds setNumber as it was reloaded at round end, just before it is cleared.
                /// </summary>
                internal byte FinalSetNumber;

                internal GameMain Owner;

                public MoleGameLoopEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                /// <summary>
                /// State 0 is the entry. States 2, 3 and 4 run only after a round ends, states 5, 6
                /// and 7 only after a spawn, and state 1 ends the run.
                /// </summary>
                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return Tick();
                        case 2:
                        return ShowResult();
                        case 3:
                        return ApplyBonus();
                        case 4:
                        return CloseResult();
                        case 5:
                        return HideMole();
                        case 6:
                        return ShrinkMole();
                        case 7:
                        return RemoveMole();
                        default:
                        return false;
                    }
                }

                /// <summary>
                /// Each run adds one frame's Time.deltaTime to both gameTime and cntTime. Once
                /// gameTime reaches one second it is zeroed and, while a round is active (setNumber
                /// 1 or more), data.count drops by one. Example: a count of 1 drops to 0, so the
                /// round ends: data is reloaded, setNumber cleared and saved, and the results
                /// follow after 0.5 seconds.
                /// </summary>
                private bool Tick () {
                    Index = 0;
                    Counter = 0;
                    SpawnedMole = null;
                    RandomIndex = 0;
                    FinalSetNumber = 0;
                    GameMain.gameTime += Time.deltaTime;
                    GameMain.cntTime += Time.deltaTime;
                    if (GameMain.gameTime >= 1f) {
                        GameMain.gameTime = 0;
                        if (GameMain.data.setNumber >= 1) {
                            GameMain.data.count = GameMain.data.count - 1;
                            if (GameMain.data.count <= 0) {
                                Owner.lblMoguraDoc.text = "[ff8500]结束!![-]";
                                // Restores normal speed, since the second start button sets
                                // timeScale to 1.5.
                                Time.timeScale = 1f;
                                Owner.lblMoguraCnt.text = string.Empty;
                                // Data is reloaded before setNumber is read, then setNumber is
                                // cleared and saved, so the stored round no longer counts as
                                // running.
                                GameMain.data.DataLoad();
                                FinalSetNumber = (byte)GameMain.data.setNumber;
                                GameMain.data.setNumber = 0;
                                GameMain.data.DataSave();
                                return Yield(2 , new WaitForSeconds(0.5f));
                            }
                            Owner.lblMoguraCnt.text = "剩余时间:" + GameMain.data.count;
                            // Mode 1 shows the closing warning from 3 counts left, other modes
                            // from 5. For example, in mode 2 a count of 4 shows the warning, while
                            // in mode 1 it does not.
                            if (GameMain.data.setNumber == 1) {
                                if (GameMain.data.count <= 3 && GameMain.data.count > 0) {
                                    Owner.lblMoguraDoc.text = "[ff8500]距离结束还有 " + GameMain.data.count + string.Empty;
                                }
                            } else if (GameMain.data.count <= 5 && GameMain.data.count > 0) {
                                Owner.lblMoguraDoc.text = "[ff8500]距离结束还有 " + GameMain.data.count + string.Empty;
                            }
                        }
                    }
                    // Whether or not a second passed, the run then tries to spawn; TrySpawnMole
                    // ends the run when it declines.
                    return TrySpawnMole();
                }

                /// <summary>
                /// Re-enables each start button only if Gold covers that button's price. It then
                /// fills one label per kind from DataSys.moguCnt. Slot 5 is treated on its own: a
                /// non-zero value is shown in red as a penalty, and zero gets a separate text.
                /// </summary>
                private bool ShowResult () {
                    if (GameMain.data.Gold >= GameMain.data.mogPlayMoney) {
                        Owner.BtnON(Owner.btnMoguraStart);
                    }
                    if (GameMain.data.Gold >= GameMain.data.mogPlayMoney2) {
                        Owner.BtnON(Owner.btnMoguraStart2);
                    }
                    Owner.BtnON(Owner.btnMoguraBack);
                    Owner.lblMoguraDoc.text = string.Empty;
                    Owner.objMoguraResultWindow.SetActive(true);
                    Index = 0;
                    while (Index < GameMain.data.musiMax) {
                        Owner.lblMoguraResultKazu[Index].text = "x " + DataSys.moguCnt[Index];
                        Index++;
                    }
                    if (DataSys.moguCnt[5] != 0) {
                        Owner.lblMoguraResultKazu[5].text = "[ff0000]x " + DataSys.moguCnt[5] + "[-]减分!";
                    } else {
                        Owner.lblMoguraResultKazu[5].text = "无失误";
                    }
                    // The results stay up for 1.5 seconds before the bonus or penalty is applied.
                    return Yield(3 , new WaitForSeconds(1.5f));
                }

                /// <summary>
                /// If slot 5 is non-zero, a random slot loses one that many times, floored at 0.
                /// For example, slot 5 = 2 takes one from two random picks, which may be the same
                /// slot twice. Otherwise one random slot gains one. Integer Random.Range excludes
                /// its upper bound, so picks fall in 0 to musiMax-2.
                /// </summary>
                private bool ApplyBonus () {
                    if (DataSys.moguCnt[5] != 0) {
                        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A1_20301" , typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                        Index = 0;
                        while (Index < DataSys.moguCnt[5]) {
                            RandomIndex = Random.Range(0, GameMain.data.musiMax - 1);
                            DataSys.moguCnt[RandomIndex] = DataSys.moguCnt[RandomIndex] - 1;
                            if (DataSys.moguCnt[RandomIndex] < 0) {
                                DataSys.moguCnt[RandomIndex] = 0;
                            }
                            Owner.lblMoguraResultKazu[RandomIndex].text = "x " + DataSys.moguCnt[RandomIndex];
                            Index++;
                        }
                        // The penalty slot is shown as x 0 and cleared before items are granted.
                        Owner.lblMoguraResultKazu[5].text = "x " + 0;
                        DataSys.moguCnt[5] = 0;
                    } else {
                        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up" , typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                        RandomIndex = Random.Range(0, GameMain.data.musiMax - 1);
                        DataSys.moguCnt[RandomIndex] = DataSys.moguCnt[RandomIndex] + 1;
                        Owner.lblMoguraResultKazu[RandomIndex].text = "[44ff55]x " + DataSys.moguCnt[RandomIndex] + "[-]";
                        Owner.lblMoguraResultKazu[5].text = "[44ff55]得到奖励![-]";
                    }
                    // Each slot's count is granted through GetItem and then zeroed, so the next
                    // round starts those slots from zero. The saved result stays on screen for 3
                    // seconds.
                    Index = 0;
                    while (Index < GameMain.data.musiMax) {
                        Owner.GetItem(Index , DataSys.moguCnt[Index]);
                        DataSys.moguCnt[Index] = 0;
                        Index++;
                    }
                    DataSys.moguCnt[0] = 0;
                    GameMain.data.DataSave();
                    return Yield(4 , new WaitForSeconds(3));
                }

                /// <summary>
                /// After the results are hidden, the same run falls through to a spawn attempt.
                /// setNumber was cleared at round end, so unless a start button set it again during
                /// the waits, TrySpawnMole ends the run.
                /// </summary>
                private bool CloseResult () {
                    Owner.objMoguraResultWindow.SetActive(false);
                    return TrySpawnMole();
                }

                /// <summary>
                /// Spawns at most one object per 0.4 seconds of accumulated cntTime, and only
                /// during a round. It relies on holeObj, which ShowMoleGame fills, and draws random
                /// holes 0 to 8 until one is not marked in HoleOccupied. It then marks that hole so
                /// other runs skip it.
                /// </summary>
                private bool TrySpawnMole () {
                    if (GameMain.cntTime < 0.4f || GameMain.data.setNumber == 0) {
                        return Finish();
                    }
                    GameMain.cntTime = 0;
                    // If the first hole object is missing or destroyed (Unity's object truth
                    // test), the run ends without spawning.
                    if (! GameMain.holeObj[0]) {
                        return false;
                    }
                    do {
                        Index = Random.Range(0, 9);
                    } while (GameMain.HoleOccupied[Index]);
                    GameMain.HoleOccupied[Index] = true;
                    // Picks any of the first musiMax prefabs in moguObj.
                    RandomIndex = Random.Range(0, GameMain.data.musiMax);
                    SpawnedMole = (GameObject)Object.Instantiate(GameMain.data.moguObj[RandomIndex] , new Vector3(0 , 0 , 0) , Quaternion.identity);
                    // Parenting comes first, so the local values that follow place the object at
                    // the hole's origin with no rotation and unit scale.
                    SpawnedMole.transform.parent = GameMain.holeObj[Index].transform;
                    SpawnedMole.transform.localRotation = Quaternion.Euler(0 , 0 , 0);
                    SpawnedMole.transform.localPosition = new Vector3(0 , 0 , 0);
                    SpawnedMole.transform.localScale = new Vector3(1 , 1 , 1);
                    // The object stays up for 1 second, plays end for 0.5 seconds, then sits
                    // shrunk without a collider for 1 second before removal: about 2.5 scaled
                    // seconds, during which the hole stays marked.
                    return Yield(5 , new WaitForSeconds(1f));
                }

                private bool HideMole () {
                    SpawnedMole.GetComponent<Animation>().Play("end");
                    return Yield(6 , new WaitForSeconds(0.5f));
                }

                private bool ShrinkMole () {
                    // Disabling the collider first means the shrunken object no longer receives
                    // clicks or collisions while it waits to be destroyed.
                    SpawnedMole.collider.enabled = false;
                    SpawnedMole.transform.localScale = new Vector3(0.01f , 0.01f , 0.01f);
                    return Yield(7 , new WaitForSeconds(1));
                }

                private bool RemoveMole () {
                    Object.Destroy(SpawnedMole);
                    // Frees the hole recorded in Index so a later spawn can reuse it.
                    GameMain.HoleOccupied[Index] = false;
                    return Finish();
                }

                private bool Finish () {
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Enters the minigame screen. State 0 takes rockFlg, plays a sound and starts MaskInOut.
        /// After 0.41 seconds, state 2 swaps cameras, sets the buttons from the round state and
        /// Gold, and starts the music.
        /// </summary>
        [System.Serializable]
        internal sealed class MoleGameOpenSequence : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public MoleGameOpenSequence(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new MoleGameOpenEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class MoleGameOpenEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal TweenScale MessageScaleTween;

                internal TweenAlpha MessageAlphaTween;

                internal GameMain Owner;

                public MoleGameOpenEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartTransition();
                        case 2:
                        return ShowMoleGame();
                        default:
                        return false;
                    }
                }

                /// <summary>
                /// Does nothing if another transition holds rockFlg, so repeated taps during a
                /// transition are ignored.
                /// </summary>
                private bool StartTransition () {
                    MessageScaleTween = null;
                    MessageAlphaTween = null;
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    GameMain.rockFlg = true;
                    Owner.MaskInOut();
                    return Yield(2 , new WaitForSeconds(0.41f));
                }

                private bool ShowMoleGame () {
                    // The lock is released only after the wait, so other transitions stay blocked
                    // for the whole 0.41 seconds.
                    GameMain.rockFlg = false;
                    Owner.gameObject.GetComponent<TapUnko>().enabled = false;
                    Owner.objMoguraCamera.SetActive(true);
                    Owner.objMoguraResultWindow.SetActive(false);
                    Owner.objRootCamera.SetActive(false);
                    Owner.objMogUse.SetActive(true);
                    // A round still marked as running (setNumber 1 or 2) keeps all three buttons
                    // off, and mode 2 gets its 1.5 speed back. With no round running, each start
                    // button is disabled if Gold is below its price, and the message tween plays
                    // for the first one.
                    if (GameMain.data.setNumber >= 1) {
                        Owner.objMogUse.SetActive(false);
                        Owner.BtnOFF(Owner.btnMoguraStart);
                        Owner.BtnOFF(Owner.btnMoguraStart2);
                        Owner.BtnOFF(Owner.btnMoguraBack);
                        if (GameMain.data.setNumber == 2) {
                            Time.timeScale = 1.5f;
                        }
                    } else {
                        if (GameMain.data.Gold < GameMain.data.mogPlayMoney) {
                            Owner.BtnOFF(Owner.btnMoguraStart);
                            Owner.objMogUse.SetActive(true);
                            Owner.LblMogUse.text = "玩小游戏需要\n至少10硬币";
                            MessageScaleTween = Owner.objMogUse.GetComponent<TweenScale>();
                            // Reset before Play restarts each tween from its start, so the message
                            // animates again on every entry.
                            MessageScaleTween.Reset();
                            MessageScaleTween.Play(true);
                            MessageAlphaTween = Owner.objMogUse.GetComponent<TweenAlpha>();
                            MessageAlphaTween.Reset();
                            MessageAlphaTween.Play(true);
                        }
                        if (GameMain.data.Gold < GameMain.data.mogPlayMoney2) {
                            Owner.BtnOFF(Owner.btnMoguraStart2);
                        }
                    }
                    // A gameTime of 99 is already past the one-second threshold, so the next Tick
                    // takes the per-second branch at once; a running round loses one count right
                    // away.
                    GameMain.data.setMode = 2;
                    GameMain.gameTime = 99;
                    GameMain.data.DataSave();
                    Owner.lblMoguraDoc.text = string.Empty;
                    // holeObj is refilled from objects tagged Hole on each entry; TrySpawnMole
                    // indexes it with 0 to 8.
                    GameMain.holeObj = GameObject.FindGameObjectsWithTag("Hole");
                    Owner.btnSoundEffects();
                    GameMain.nowMusic = GameMain.homeMusic;
                    GameMain.music = (AudioClip)Resources.Load("Music/" + GameMain.nowMusic , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(null , GameMain.music , Owner.transform.position , 1 , true , false));
                    Owner.PlayEnvSE("musi");
                    // lblGold is re-pointed at the object named Lbl_coin found now, after the
                    // camera swap, before ParamOutput starts.
                    Owner.lblGold = GameObject.Find("Lbl_coin").GetComponent<UILabel>();
                    Owner.StartCoroutine_Auto(Owner.ParamOutput());
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Starts a mode-1 round. It is refused while rockFlg is held. It hides both panels, turns
        /// all three buttons off, sets 8 counts, charges mogPlayMoney, saves, clears every hole
        /// flag, and shows a start message for 2 seconds.
        /// </summary>
        [System.Serializable]
        internal sealed class BtnMoguraStartClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public BtnMoguraStartClickGenerator(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new BtnMoguraStartClickEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class BtnMoguraStartClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal int Index;

                internal GameMain Owner;

                public BtnMoguraStartClickEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartGame();
                        case 2:
                        return ClearMessage();
                        default:
                        return false;
                    }
                }

                private bool StartGame () {
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    Owner.objMogUse.SetActive(false);
                    Owner.objMoguraResultWindow.SetActive(false);
                    Owner.BtnOFF(Owner.btnMoguraStart);
                    Owner.BtnOFF(Owner.btnMoguraStart2);
                    Owner.BtnOFF(Owner.btnMoguraBack);
                    GameMain.data.setNumber = 1;
                    GameMain.data.count = 8;
                    // The price is taken from Gold here; ShowMoleGame and ShowResult enable this
                    // button only when Gold covers mogPlayMoney.
                    GameMain.data.Gold = GameMain.data.Gold - GameMain.data.mogPlayMoney;
                    GameMain.data.DataSave();
                    Index = 0;
                    // Clears every hole flag, so no marks left from an earlier round block
                    // TrySpawnMole's search.
                    while (Index < GameMain.HoleOccupied.Length) {
                        GameMain.HoleOccupied[Index] = false;
                        Index++;
                    }
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A1_17274" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    Owner.StartCoroutine_Auto(Owner.ParamOutput());
                    Owner.lblMoguraDoc.text = "[ff8500]开始捕虫";
                    return Yield(2 , new WaitForSeconds(2));
                }

                private bool ClearMessage () {
                    Owner.lblMoguraDoc.text = string.Empty;
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Same as the first start button, except that it uses setNumber 2, 34 counts, the price
        /// mogPlayMoney2 and a timeScale of 1.5 for the round.
        /// </summary>
        [System.Serializable]
        internal sealed class BtnMoguraStart2ClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public BtnMoguraStart2ClickGenerator(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new BtnMoguraStart2ClickEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class BtnMoguraStart2ClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal int Index;

                internal GameMain Owner;

                public BtnMoguraStart2ClickEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartGame();
                        case 2:
                        return ClearMessage();
                        default:
                        return false;
                    }
                }

                private bool StartGame () {
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    Owner.objMogUse.SetActive(false);
                    Owner.objMoguraResultWindow.SetActive(false);
                    Owner.BtnOFF(Owner.btnMoguraStart);
                    Owner.BtnOFF(Owner.btnMoguraStart2);
                    Owner.BtnOFF(Owner.btnMoguraBack);
                    GameMain.data.setNumber = 2;
                    GameMain.data.count = 34;
                    GameMain.data.Gold = GameMain.data.Gold - GameMain.data.mogPlayMoney2;
                    GameMain.data.DataSave();
                    Index = 0;
                    while (Index < GameMain.HoleOccupied.Length) {
                        GameMain.HoleOccupied[Index] = false;
                        Index++;
                    }
                    // Time.deltaTime is scaled by timeScale, so at 1.5 the 34 counts last about 34
                    // / 1.5 ≈ 22.7 real seconds; Tick sets the scale back to 1 at round end.
                    Time.timeScale = 1.5f;
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A1_17274" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    Owner.StartCoroutine_Auto(Owner.ParamOutput());
                    Owner.lblMoguraDoc.text = "[ff8500]开始捕虫";
                    return Yield(2 , new WaitForSeconds(2));
                }

                private bool ClearMessage () {
                    Owner.lblMoguraDoc.text = string.Empty;
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Leaves the minigame, but only when no round is running. State 0 takes rockFlg and starts
        /// MaskInOut; state 2 restores the main camera, re-enables TapUnko and starts StartMain.
        /// </summary>
        [System.Serializable]
        internal sealed class LeaveMoleGameGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public LeaveMoleGameGenerator(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new LeaveMoleGameEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class LeaveMoleGameEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal GameMain Owner;

                public LeaveMoleGameEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartTransition();
                        case 2:
                        return ReturnToMain();
                        default:
                        return false;
                    }
                }

                private bool StartTransition () {
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    // A non-zero setNumber means a round is live, so leaving is refused and
                    // rockFlg is not taken.
                    if (GameMain.data.setNumber != 0) {
                        return Finish();
                    }
                    GameMain.rockFlg = true;
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    Owner.MaskInOut();
                    return Yield(2 , new WaitForSeconds(0.41f));
                }

                private bool ReturnToMain () {
                    GameMain.rockFlg = false;
                    // Both start buttons are re-enabled whatever Gold holds; ShowMoleGame checks
                    // Gold again on the next entry.
                    Owner.BtnON(Owner.btnMoguraStart);
                    Owner.BtnON(Owner.btnMoguraStart2);
                    Owner.lblMoguraCnt.text = string.Empty;
                    GameMain.data.setMode = 0;
                    GameMain.data.setNumber = 0;
                    Owner.objMoguraCamera.SetActive(false);
                    Owner.objRootCamera.SetActive(true);
                    Owner.gameObject.GetComponent<TapUnko>().enabled = true;
                    Owner.lblGold = GameObject.Find("Lbl_coin").GetComponent<UILabel>();
                    Owner.StartCoroutine_Auto(Owner.StartMain());
                    return Finish();
                }

                private bool Finish () {
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Opens the shop with the same rockFlg and 0.41-second mask pattern. It then hides every
        /// main button, shows the shop camera with its result window and item background off, sets
        /// setMode 3 and saves, and refreshes the shop through ShopPrint before starting the home
        /// music.
        /// </summary>
        [System.Serializable]
        internal sealed class BtnShopClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public BtnShopClickGenerator(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new BtnShopClickEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class BtnShopClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal int Index;

                internal GameMain Owner;

                public BtnShopClickEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartTransition();
                        case 2:
                        return ShowShop();
                        default:
                        return false;
                    }
                }

                private bool StartTransition () {
                    Index = 0;
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    GameMain.rockFlg = true;
                    Owner.MaskInOut();
                    return Yield(2 , new WaitForSeconds(0.41f));
                }

                private bool ShowShop () {
                    GameMain.rockFlg = false;
                    // TapUnko stays disabled while the shop is open; BtnShopBackClickEnumerator
                    // turns it back on.
                    Owner.gameObject.GetComponent<TapUnko>().enabled = false;
                    Index = 0;
                    while (Index < Owner.objMainButton.Length) {
                        Owner.objMainButton[Index].SetActive(false);
                        Index++;
                    }
                    Owner.objShopCamera.SetActive(true);
                    Owner.objShopResultWindow.SetActive(false);
                    Owner.objItemCameraBG.SetActive(false);
                    Owner.objMoguraCamera.SetActive(false);
                    GameMain.data.setMode = 3;
                    GameMain.data.DataSave();
                    Owner.ShopPrint();
                    Owner.StartCoroutine_Auto(Owner.ParamOutput());
                    GameMain.nowMusic = GameMain.homeMusic;
                    GameMain.music = (AudioClip)Resources.Load("Music/" + GameMain.nowMusic , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(null , GameMain.music , Owner.transform.position , 1 , true , false));
                    Owner.PlayEnvSE("home");
                    YieldDefault(1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Returns from the shop: setMode goes to 0, every shopList entry and main button is set
        /// active again, TapUnko is re-enabled, the shop camera is hidden and StartMain is started.
        /// </summary>
        [System.Serializable]
        internal sealed class BtnShopBackClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            internal GameMain Owner;

            public BtnShopBackClickGenerator(GameMain self_ )  {
                Owner = self_;
            }
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new BtnShopBackClickEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed class BtnShopBackClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal int Index;

                internal GameMain Owner;

                public BtnShopBackClickEnumerator(GameMain self_ )  {
                    Owner = self_;
                }

                public override bool MoveNext () {
                    switch (_state) {
                        case 0:
                        return StartTransition();
                        case 2:
                        return ReturnToMain();
                        default:
                        return false;
                    }
                }

                private bool StartTransition () {
                    Index = 0;
                    // Unlike leaving the minigame, no round state is checked here; only rockFlg
                    // can refuse the return.
                    if (GameMain.rockFlg) {
                        return false;
                    }
                    GameMain.rockFlg = true;
                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel" , typeof(AudioClip));
                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect , null , Owner.transform.position , 1 , false , true));
                    Owner.MaskInOut();
                    return Yield(2 , new WaitForSeconds(0.41f));
                }

                private bool ReturnToMain () {
                    GameMain.rockFlg = false;
                    GameMain.data.setMode = 0;
                    Index = 0;
                    while (Index < Owner.shopList.Length) {
                        Owner.shopList[Index].SetActive(true);
                        Index++;
                    }
                    Owner.gameObject.GetComponent<TapUnko>().enabled = true;
                    Index = 0;
                    while (Index < Owner.objMainButton.Length) {
                        Owner.objMainButton[Index].SetActive(true);
                        Index++;
                    }
                    Owner.objShopCamera.SetActive(false);
                    Owner.StartCoroutine_Auto(Owner.StartMain());
                    YieldDefault(1);
                    return false;
                }

            }

        }

        [System.Serializable]
        internal sealed partial class AllItemBuyRunGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
            /// <summary>
            /// GameMain instance passed to every enumerator this generator creates.
            /// </summary>
            internal GameMain Owner;

            public AllItemBuyRunGenerator(GameMain self_ )  {
                Owner = self_;
            }
            /// <summary>
            /// Each call returns a new enumerator bound to Owner, so every enumeration starts over
            /// from its first state.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator () {
                return new AllItemBuyRunEnumerator(Owner);
            }
            [System.Serializable]
            internal sealed partial class AllItemBuyRunEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
                internal int FirstIndex;

                internal int MaterialSlot;

                internal int ItemNumber;

                internal int AffordableCount;

                internal GameMain Owner;

                public AllItemBuyRunEnumerator(GameMain self_ )  {
                    Owner = self_;
                }
            }

        }

}
