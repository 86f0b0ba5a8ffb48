/*
 * Runs GameMain's shop and item-screen coroutines as Boo-style generator and enumerator pairs,
 * where each MoveNext switches on _state and resumes after every WaitForSeconds it yields.
 * AllItemBuyRun buys the selected shop entry buyItem again and again while all three of its
 * material slots are covered, and ItemBuyRun buys it once. Both take gold (material ID 26) or
 * items as payment, save, play a sound and mark shopList rows whose item was spent, then call
 * ShopPrint after 0.2 s and hide Lbl_ItemGet after another 1 s. BtnActionClick blocks re-entry
 * with rockFlg, runs a mask transition and after 0.41 s switches to the item screen, saves with
 * setMode 1 and starts home music. EatItemGenerator carries an item index into its enumerator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class GameMain : MonoBehaviour
{
    internal sealed partial class AllItemBuyRunGenerator : GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class AllItemBuyRunEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            public override bool MoveNext()
            {
                // _state 0 is the first call; Yield(n, value) stores n as the next state, so later
                // calls resume at case 2 and then case 3.
                switch (_state)
                {
                    case 0:
                        FirstIndex = 0;
                        MaterialSlot = 0;
                        ItemNumber = 0;
                        AffordableCount = 0;
                        // Buys one unit per pass until a cost can no longer be met. Example: slot
                        // costs of 100 gold, 2 of item 5 and 0, with 250 gold and 5 of item 5:
                        // pass one leaves 150 and 3, pass two leaves 50 and 1, and pass three
                        // fails on gold, so two units are bought if GetItem returns false each
                        // time.
                        while (true)
                        {
                            FirstIndex = 0;
                            while (FirstIndex < 3)
                            {
                                // Material ID 26 is checked against data.Gold instead of the
                                // inventory count.
                                if (data.shop[(int)buyItem].materialID[FirstIndex] == 26)
                                {
                                    if (data.shop[(int)buyItem].materialKazu[FirstIndex] <= data.Gold)
                                    {
                                        AffordableCount++;
                                    }
                                }
                                else
                                {
                                    // A slot with cost 0 always counts as met, whatever its ID.
                                    if (data.shop[(int)buyItem].materialKazu[FirstIndex] == 0)
                                    {
                                        AffordableCount++;
                                    }
                                    else
                                    {
                                        // Otherwise the count CheakItem reports for that ID must
                                        // be at least the cost.
                                        if (data.shop[(int)buyItem].materialKazu[FirstIndex] <= Owner.CheakItem(data.shop[(int)buyItem].materialID[FirstIndex]))
                                        {
                                            AffordableCount++;
                                        }
                                    }
                                }
                                FirstIndex++;
                            }
                            // All three slots must pass, so a count of 3 means the purchase can go
                            // ahead.
                            if (AffordableCount >= 3)
                            {
                                // The counter is not cleared at the top of the loop, so it has to
                                // be reset here before the next pass counts again.
                                AffordableCount = 0;
                                // When GetItem returns true the loop ends before this round's
                                // costs are taken.
                                if (Owner.GetItem((int)buyItem, 1))
                                {
                                    break;
                                }
                                // Costs are taken only after GetItem has been called for this
                                // unit.
                                FirstIndex = 0;
                                while (FirstIndex < 3)
                                {
                                    if (data.shop[(int)buyItem].materialID[FirstIndex] == 26)
                                    {
                                        data.Gold = data.Gold - data.shop[(int)buyItem].materialKazu[FirstIndex];
                                        // ParamOutput is started once for each gold slot that is
                                        // paid.
                                        Owner.StartCoroutine_Auto(Owner.ParamOutput());
                                    }
                                    else
                                    {
                                        // Zero-cost slots are skipped, so LostItem is never called
                                        // with a count of 0.
                                        if (data.shop[(int)buyItem].materialKazu[FirstIndex] > 0)
                                        {
                                            Owner.LostItem(data.shop[(int)buyItem].materialID[FirstIndex], data.shop[(int)buyItem].materialKazu[FirstIndex]);
                                        }
                                    }
                                    FirstIndex++;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Saving happens once after the loop, including when nothing was bought.
                        data.DataSave();
                        SoundEffect = (AudioClip)Resources.Load("Sound/ItemGet", typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
                        Owner.objShopResultWindow.SetActive(false);
                        Owner.Lbl_ItemGet.SetActive(true);
                        FirstIndex = 0;
                        // Marks every shop row whose objNumber matches a material of buyItem with
                        // a nonzero cost. Its count and name labels turn red, and the count shows
                        // the holdings after payment.
                        while (FirstIndex < Extensions.get_length((System.Array)Owner.shopList))
                        {
                            ItemNumber = ((ItemList)Owner.shopList[FirstIndex].GetComponent(typeof(ItemList))).objNumber;
                            MaterialSlot = 0;
                            while (MaterialSlot < 3)
                            {
                                if (data.shop[(int)buyItem].materialKazu[MaterialSlot] > 0 && data.shop[(int)buyItem].materialID[MaterialSlot] == ItemNumber)
                                {
                                    ((UILabel)((Component)Owner.shopList[FirstIndex].transform.Find("Lbl_kazu")).GetComponent(typeof(UILabel))).text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff0000]持有数:", Owner.CheakItem(ItemNumber)), "[-]"));
                                    ((UILabel)((Component)Owner.shopList[FirstIndex].transform.Find("Lbl_Name")).GetComponent(typeof(UILabel))).text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff0000]", data.itemName[ItemNumber]), "[-]"));
                                }
                                MaterialSlot++;
                            }
                            FirstIndex++;
                        }
                        // The 0.2 s pause keeps the red labels on screen before ShopPrint runs.
                        return Yield(2, new WaitForSeconds(0.2f));
                    case 2:
                        Owner.ShopPrint();
                        return Yield(3, new WaitForSeconds(1f));
                    case 3:
                        Owner.Lbl_ItemGet.SetActive(false);
                        // YieldDefault(1) puts the enumerator in state 1, which falls to default,
                        // so any later MoveNext returns false.
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Single-purchase generator that holds only its GameMain owner.
    /// </summary>
    [System.Serializable]
    internal sealed class ItemBuyRunGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameMain Owner;
        public ItemBuyRunGenerator(GameMain self_)
        {
            Owner = self_;
        }
        /// <summary>
        /// Each call returns a new enumerator at state 0, so the purchase can be started again.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new ItemBuyRunEnumerator(Owner)
            ;
        }
        /// <summary>
        /// Keeps its loop counters as fields so their values survive between MoveNext calls.
        /// </summary>
        [System.Serializable]
        internal sealed class ItemBuyRunEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            public ItemBuyRunEnumerator(GameMain self_)
            {
                Owner = self_;
            }
            internal int RowIndex;
            internal int MaterialSlot;
            internal int ItemNumber;
            internal GameMain Owner;
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        RowIndex = 0;
                        MaterialSlot = 0;
                        ItemNumber = 0;
                        // The item is granted once and GetItem's return value is not used, so the
                        // payment below follows in every case. No affordability check happens in
                        // this routine.
                        Owner.GetItem((int)buyItem, 1);
                        SoundEffect = (AudioClip)Resources.Load("Sound/ItemGet", typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
                        RowIndex = 0;
                        // Same payment rule as the repeat buy: slot ID 26 reduces data.Gold, and
                        // other slots with a positive cost go through LostItem.
                        while (RowIndex < 3)
                        {
                            if (data.shop[(int)buyItem].materialID[RowIndex] == 26)
                            {
                                data.Gold = data.Gold - data.shop[(int)buyItem].materialKazu[RowIndex];
                                Owner.StartCoroutine_Auto(Owner.ParamOutput());
                            }
                            else
                            {
                                if (data.shop[(int)buyItem].materialKazu[RowIndex] > 0)
                                {
                                    Owner.LostItem(data.shop[(int)buyItem].materialID[RowIndex], data.shop[(int)buyItem].materialKazu[RowIndex]);
                                }
                            }
                            RowIndex++;
                        }
                        // The save comes after both the grant and the payment, so the saved data
                        // includes both.
                        data.DataSave();
                        Owner.objShopResultWindow.SetActive(false);
                        Owner.Lbl_ItemGet.SetActive(true);
                        RowIndex = 0;
                        // Same highlight pass as the repeat buy, comparing each row's objNumber
                        // with the bought entry's nonzero-cost materials.
                        while (RowIndex < Extensions.get_length((System.Array)Owner.shopList))
                        {
                            ItemNumber = ((ItemList)Owner.shopList[RowIndex].GetComponent(typeof(ItemList))).objNumber;
                            MaterialSlot = 0;
                            while (MaterialSlot < 3)
                            {
                                if (data.shop[(int)buyItem].materialKazu[MaterialSlot] > 0 && data.shop[(int)buyItem].materialID[MaterialSlot] == ItemNumber)
                                {
                                    ((UILabel)((Component)Owner.shopList[RowIndex].transform.Find("Lbl_kazu")).GetComponent(typeof(UILabel))).text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff0000]持有数:", Owner.CheakItem(ItemNumber)), "[-]"));
                                    ((UILabel)((Component)Owner.shopList[RowIndex].transform.Find("Lbl_Name")).GetComponent(typeof(UILabel))).text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ff0000]", data.itemName[ItemNumber]), "[-]"));
                                }
                                MaterialSlot++;
                            }
                            RowIndex++;
                        }
                        // After a 0.2 s pause ShopPrint runs, and 1 s later the Lbl_ItemGet notice
                        // is hidden.
                        return Yield(2, new WaitForSeconds(0.2f));
                    case 2:
                        Owner.ShopPrint();
                        return Yield(3, new WaitForSeconds(1f));
                    case 3:
                        Owner.Lbl_ItemGet.SetActive(false);
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Generator for the button that switches the main screen to the item screen.
    /// </summary>
    [System.Serializable]
    internal sealed class BtnActionClickGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameMain Owner;
        public BtnActionClickGenerator(GameMain self_)
        {
            Owner = self_;
        }
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new BtnActionClickEnumerator(Owner)
            ;
        }
        /// <summary>
        /// Holds ListIndex and Scratch as fields, so both last across the yield to state 2.
        /// </summary>
        [System.Serializable]
        internal sealed class BtnActionClickEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            public BtnActionClickEnumerator(GameMain self_)
            {
                Owner = self_;
            }
            internal int ListIndex;
            internal byte[] Scratch;
            internal GameMain Owner;
            /// <summary>
            /// Opens the item screen behind a mask transition.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // Scratch and ListIndex are set before the rockFlg check, so this happens even
                    // when the call returns early.
                    case 0:
                        ListIndex = 0;
                        Scratch = new byte[4];
                        // While rockFlg is set, a second click ends at once with no sound and no
                        // transition.
                        if (rockFlg)
                        {
                            return false;
                        }
                        SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
                        // rockFlg is set before MaskInOut and stays set for the whole 0.41 s wait.
                        rockFlg = true;
                        Owner.MaskInOut();
                        return Yield(2, new WaitForSeconds(0.41f));
                    case 2:
                        // The flag is cleared as soon as the wait ends, before the screen switch,
                        // so another click becomes possible from here.
                        rockFlg = false;
                        ((TapUnko)Owner.gameObject.GetComponent(typeof(TapUnko))).enabled = false;
                        ListIndex = 0;
                        // All main buttons are hidden while the item screen is open.
                        while (ListIndex < Extensions.get_length((System.Array)Owner.objMainButton))
                        {
                            Owner.objMainButton[ListIndex].SetActive(false);
                            ListIndex++;
                        }
                        // The item camera background is turned on, and the mole, item-use,
                        // battle-result and battle camera objects are turned off.
                        Owner.objItemCameraBG.SetActive(true);
                        Owner.objMoguraCamera.SetActive(false);
                        Owner.objItemUse.SetActive(false);
                        Owner.objBtlResult.SetActive(false);
                        Owner.objBattleCamera.SetActive(false);
                        Owner.Abilityp(false, data.nowBodyID);
                        Owner.Abilityp(true, data.nowBodyID);
                        // Mode 1 is written before the save, so a reload resumes on the item
                        // screen.
                        data.setMode = 1;
                        data.DataSave();
                        // ItemPrint runs after the save, so it sees the mode-1 data.
                        Owner.ItemPrint();
                        Owner.StartCoroutine_Auto(Owner.ParamOutput());
                        // nowMusic is set before loading, so the clip path is "Music/" plus
                        // homeMusic.
                        nowMusic = homeMusic;
                        music = (AudioClip)Resources.Load(RuntimeServices.op_Addition("Music/", nowMusic), typeof(AudioClip));
                        Owner.StartCoroutine_Auto(Owner.PlayAudioClip(null, music, Owner.transform.position, 1f, true, false));
                        Owner.PlayEnvSE("home");
                        // Finishes after one resume: state 1 falls to default on any later call.
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class EatItemGenerator : GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The index passed to the constructor; each enumerator gets its own copy of it.
        /// </summary>
        internal int ItemIndex;
        internal GameMain Owner;
        public EatItemGenerator(int num, GameMain self_)
        {
            ItemIndex = num;
            Owner = self_;
        }
        /// <summary>
        /// Each call makes a new enumerator carrying the same ItemIndex and owner.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new EatItemEnumerator(ItemIndex, Owner)
            ;
        }
        [System.Serializable]
        internal sealed partial class EatItemEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// The item index is copied into the enumerator so its state is independent of the
            /// generator.
            /// </summary>
            public EatItemEnumerator(int num, GameMain self_)
            {
                ItemIndex = num;
                Owner = self_;
            }
            internal int Index;
            internal int Counter;
            internal int Slot;
            internal int Total;
            internal TweenScale ScaleTween;
            internal TweenAlpha AlphaTween;
            internal GameObject Target;
            internal int Level;
            internal int ItemId;
            internal int ItemIndex;
            /// <summary>
            /// Fields on the enumerator keep their values between MoveNext calls.
            /// </summary>
            internal GameMain Owner;
        }
    }
}
