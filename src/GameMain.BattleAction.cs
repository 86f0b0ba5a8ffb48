/*
 * Runs one combat action for either the player's dragon or the monster, as a Unity coroutine built
 * on Boo's generic generator enumerator. MoveNext first clears its per-run fields. It then refuses
 * the action with a log line when the battle is already decided or a status counter forbids it.
 * Otherwise it branches on Number (1 claw, 2 skill, 3 guard, 4 weak hit, 5 strongest hit) to work
 * out damage, healing or a status change, writes the log into Owner.Lbl_BattleMsg, spawns an
 * effect prefab and updates the shared GameMain.data. IsUser decides whether the actor reads the
 * plain fields of data and the target the mon_ fields, or the reverse. Every action finishes in a
 * single step except skill code 131, which yields WaitForSeconds between up to three follow-up
 * hits and resumes with state 2.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class GameMain : MonoBehaviour
{
    internal sealed partial class BattleActionGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class BattleActionEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Each call moves the action forward by one step. Returning false ends the coroutine.
            /// Returning the result of Yield hands Unity a WaitForSeconds to wait on before it
            /// calls again. _state picks where to enter: 1 means the action already finished, 2
            /// means resuming inside the repeated-hit section, and any other value runs the whole
            /// action from the top.
            /// </summary>
            public override bool MoveNext()
            {
                // State 1 is the value passed to YieldDefault at every normal finish, so calling
                // MoveNext again after the action is over does nothing and only reports the end.
                if (_state == 1)
                {
                    return false;
                }
                // Any state other than 2 is a fresh start. State 2 jumps past the whole action
                // logic straight to the next repeated hit. It reuses the FirstInt, SecondText and
                // other fields left over from the previous step, so those must not be cleared on
                // resume.
                if (_state != 2)
                {
                    // Every per-run field is reset before anything reads it, so a new run never
                    // works from an earlier run's numbers or names. FirstInt matters most, because
                    // many branches read it and then rewrite it, and the repeated hits divide it
                    // again on each pass.
                    FirstInt = default(int);
                    SkillRow = default(int);
                    SkillColumn = default(int);
                    HitRange = default(int);
                    SkillCode = default(int);
                    DefenderElementValue = default(int);
                    Roll = default(int);
                    // DamageDivisor is a byte and becomes 1 or 2 a little further down. It is
                    // reset here so that branches which never touch it still start from a defined
                    // value.
                    DamageDivisor = default(byte);
                    ReflectFlg = default(int);
                    FirstText = null;
                    SecondText = null;
                    ThirdText = null;
                    RepeatCount = default(int);
                    ElementRate = default(float);
                    DefenderElement = default(byte);
                    AttackerElement = default(byte);
                    // TargetObject only holds the most recently spawned effect. Branches that
                    // spawn two prefabs overwrite it, and the earlier instance stays in the scene
                    // without a reference from here.
                    TargetObject = null;
                    Fader = null;
                    // A nonzero BattleEnd result means the fight is already decided. The action is
                    // then dropped without writing any log text and without calling YieldDefault,
                    // so _state is left as it was.
                    if (Owner.BattleEnd() != 0)
                    {
                        return false;
                    }
                    // The blocking checks run in a fixed order, and the first match wins: sleep,
                    // then stun, then the three seals, then flight and wind. Each one overwrites
                    // the whole log with a single line and returns at once, so only one reason is
                    // ever shown. IsUser selects the dragon's counters (no prefix) or the
                    // monster's (mon_ prefix).
                    if (IsUser && GameMain.data.sleepCnt != 0)
                    {
                        // The log text is assigned, not appended, so a refused action wipes out
                        // whatever the previous action had written.
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "睡着了…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_sleepCnt != 0)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "睡着了…\n";
                        return false;
                    }
                    if (IsUser && GameMain.data.stanCnt != 0)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "动弹不得…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_stanCnt != 0)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "动弹不得…\n";
                        return false;
                    }
                    // An attack seal blocks the claw (1) and everything numbered 4 or more, which
                    // covers the weak hit and the strongest hit. A skill (2) or a guard (3) still
                    // goes through. Skill 11 is what sets this seal, to 3.
                    if (IsUser && GameMain.data.atImp != 0 && Number == 1)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "攻击被封印，什么也不能做…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_atImp != 0 && Number == 1)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "攻击被封印，什么也不能做…\n";
                        return false;
                    }
                    if (IsUser && GameMain.data.atImp != 0 && Number >= 4)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "攻击被封印，什么也不能做…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_atImp != 0 && Number >= 4)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "攻击被封印，什么也不能做…\n";
                        return false;
                    }
                    // A guard seal blocks only action 3, the guard. Skill 62 sets it to 3 on the
                    // target.
                    if (IsUser && GameMain.data.gardImp != 0 && Number == 3)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "防御被封印，什么也不能做…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_gardImp != 0 && Number == 3)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "防御被封印，什么也不能做…\n";
                        return false;
                    }
                    // While the actor's own jump counter is nonzero, it can still use a skill (2)
                    // and nothing else. Skills 161 and 170 set this counter to 2 on the actor.
                    if (IsUser && GameMain.data.jumpCnt != 0 && Number != 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "飞在高空中…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_jumpCnt != 0 && Number != 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "飞在高空中…\n";
                        return false;
                    }
                    // The opposing side's jump counter also blocks every non-skill action of this
                    // side, with the wind message instead of the flying one. For example, after
                    // the monster uses skill 161, a player claw is refused here. While either
                    // counter is set, only skills get through for both sides.
                    if (IsUser && GameMain.data.mon_jumpCnt != 0 && Number != 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "由于大风而动弹不得…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.jumpCnt != 0 && Number != 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "由于大风而动弹不得…\n";
                        return false;
                    }
                    // A special-skill seal blocks only action 2. Skill 52 sets it to 3 on the
                    // target. Because the jump checks run first, an actor that is both sealed and
                    // airborne is refused with the flying message.
                    if (IsUser && GameMain.data.magicImp != 0 && Number == 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "特技被封印，什么也不能做…\n";
                        return false;
                    }
                    if (!IsUser && GameMain.data.mon_magicImp != 0 && Number == 2)
                    {
                        Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "特技被封印，什么也不能做…\n";
                        return false;
                    }
                    // DamageDivisor is 1 normally and 2 when the other
                    // side's setWaza is 99, which halves incoming damage. For example, 30 raw
                    // damage against setWaza 99 becomes 15.
                    DamageDivisor = 1;
                    // With IsUser the monster is the defender, so the monster's setWaza is the one
                    // tested. The next test mirrors this for a monster attacking the dragon. The
                    // divisor then applies to the claw, the skill base damage, the weak hit and
                    // the strongest hit.
                    if (IsUser && GameMain.data.mon_setWaza == 99)
                    {
                        // The value is used by integer division in every action that reads it, so
                        // odd damage loses its remainder: 31 becomes 15.
                        DamageDivisor = 2;
                    }
                    if (!IsUser && GameMain.data.setWaza == 99)
                    {
                        DamageDivisor = 2;
                    }
                    // Number is the action: 1 claw, 2 special skill, 3 guard, 4 weak hit, 5
                    // strongest hit.
                    if (Number == 1)
                    {
                        // For the claw, ThirdText names the attacker and SecondText the defender.
                        // Every log line that follows relies on that pairing, in the reflect case
                        // as well.
                        if (IsUser)
                        {
                            // The names come straight from GameMain.data, so a rename made
                            // elsewhere shows up in the very next log line.
                            ThirdText = GameMain.data.dragonName;
                            SecondText = GameMain.data.mon_name;
                            // Base claw damage is total attack minus total defence, with no floor
                            // yet. For example, 50+5 against 20+5 gives 30. A defence larger than
                            // the attack gives a negative number here, which is raised to 1 after
                            // the bonus is added.
                            FirstInt = GameMain.data.at + GameMain.data.addAt - (GameMain.data.mon_df + GameMain.data.mon_addDf);
                            // HitRange starts at 64 and shrinks by how much faster the defender is
                            // than the attacker. Defender speed 30 against attacker speed 20 gives
                            // 64 - 10 = 54, a miss chance of 1/55. A faster attacker pushes the
                            // value above 64, which is clamped back down.
                            HitRange = 64 - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed - (GameMain.data.speed + GameMain.data.addSpeed));
                            if (GameMain.data.illusionCnt != 0)
                            {
                                // Illusion on the attacker forces the smallest range, so the roll
                                // is 0 or 1 and about half of all claws miss. Skill 121 is what
                                // sets this counter on the opponent.
                                HitRange = 1;
                            }
                            // ReflectFlg holds the defender's reflect flag. When it is set, the
                            // claw rebounds on the attacker and no hit roll is used.
                            ReflectFlg = GameMain.data.mon_atRetFlg;
                            // Starting from 1 means any element pair missing from the table leaves
                            // the damage unscaled and selects the neutral log text.
                            ElementRate = 1;
                            // Only the units digit is kept, so 2, 12 and 22 count as the same
                            // element.
                            DefenderElement = (byte)(GameMain.data.mon_Zokusei % 10);
                            // For the dragon, the attacker's element comes from nowBodyID. For the
                            // monster it comes from mon_Zokusei. The else branch swaps the two
                            // roles, so the same table serves both directions.
                            AttackerElement = (byte)(GameMain.data.nowBodyID % 10);
                        }
                        else
                        {
                            // This branch mirrors the one above with roles swapped: the monster
                            // attacks, and the dragon's defence, speed and reflect flag are read.
                            ThirdText = GameMain.data.mon_name;
                            SecondText = GameMain.data.dragonName;
                            FirstInt = GameMain.data.mon_at + GameMain.data.mon_addAt - (GameMain.data.df + GameMain.data.addDf);
                            // The same formula with the speeds swapped: dragon speed 40 against
                            // monster speed 25 gives 64 - 15 = 49.
                            HitRange = 64 - (GameMain.data.speed + GameMain.data.addSpeed - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed));
                            if (GameMain.data.mon_illusionCnt != 0)
                            {
                                HitRange = 1;
                            }
                            // The dragon's own reflect flag is read here, so a reflect the dragon
                            // armed with skill 41 turns the monster's claw back on the monster.
                            ReflectFlg = GameMain.data.atRetFlg;
                            ElementRate = 1;
                            // The units digit of nowBodyID is the dragon's element in both
                            // branches: as the attacker above and as the defender here.
                            DefenderElement = (byte)(GameMain.data.nowBodyID % 10);
                            AttackerElement = (byte)(GameMain.data.mon_Zokusei % 10);
                        }
                        // ElementRate is the damage multiplier. Elements 0, 2 and 1 each beat
                        // the next in a cycle (0 beats 2, 2 beats 1, 1 beats 0) for ×1.2. The
                        // reverse pairings give ×0.9. Elements 3 and 4 give ×1.15 against each
                        // other in either direction.
                        if (AttackerElement == 0 && DefenderElement == 2) { ElementRate = 1.2f; }
                        if (AttackerElement == 2 && DefenderElement == 1) { ElementRate = 1.2f; }
                        if (AttackerElement == 1 && DefenderElement == 0) { ElementRate = 1.2f; }
                        if (AttackerElement == 0 && DefenderElement == 1) { ElementRate = 0.9f; }
                        if (AttackerElement == 2 && DefenderElement == 0) { ElementRate = 0.9f; }
                        if (AttackerElement == 1 && DefenderElement == 2) { ElementRate = 0.9f; }
                        if (AttackerElement == 3 && DefenderElement == 4) { ElementRate = 1.15f; }
                        if (AttackerElement == 4 && DefenderElement == 3) { ElementRate = 1.15f; }
                        if (HitRange > 64)
                        {
                            // The upper clamp caps the miss chance at its smallest value, 1/65,
                            // however much faster the attacker is.
                            HitRange = 64;
                        }
                        if (HitRange < 1)
                        {
                            // The lower clamp keeps the Random.Range bound at 2 or more, so even a
                            // far faster defender is hit half of the time instead of never.
                            HitRange = 1;
                        }
                        // The int overload of Random.Range excludes its upper bound, so this
                        // yields 0..HitRange. Only 0 is a miss, which gives a miss chance of
                        // 1/(HitRange+1).
                        Roll = Random.Range(0, HitRange + 1);
                        // Integer division by DamageDivisor happens before the elemental float
                        // multiply. For example: attack 50 against defence 20 gives 30; with
                        // DamageDivisor 2 that is 15; at ×1.2 it becomes 18.
                        FirstInt = (int)(FirstInt / DamageDivisor * ElementRate);
                        // The random bonus is drawn after the scaling. For 18 damage the exclusive
                        // bound is 18/10 + 4 = 5, so 0..4 is added and the result is 18..22. For a
                        // negative base such as -15, the bound is -1 + 4 = 3, and the floor below
                        // still settles it.
                        FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 4));
                        if (FirstInt <= 0)
                        {
                            // The floor comes after the bonus, so a claw that connects never deals
                            // 0, even when defence is far above attack. The reflected amount
                            // follows the same floor.
                            FirstInt = 1;
                        }
                        // The claw overwrites the log instead of appending to it, so this
                        // announcement replaces the previous action's text. The lines below append
                        // to it.
                        Owner.Lbl_BattleMsg.text = ThirdText + "使用了抓！\n";
                        if (ReflectFlg != 0)
                        {
                            // In the reflect branch, the damage goes to the attacker's own HP.
                            // With IsUser it is the dragon's hp that drops, and the effect appears
                            // at the player's effect anchor.
                            Owner.Lbl_BattleMsg.text += SecondText + "的攻击反射，让自己受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                // hp may fall below 0 here. It is clamped to 0 only at the end of
                                // MoveNext, before BattleParam runs.
                                GameMain.data.hp -= FirstInt;
                                // Effects aimed at the dragon are parented to objMyEffectPosition
                                // and placed at its origin. Effects aimed at the monster stay
                                // unparented, at insSubDragon's local position shifted by (0, 0.3,
                                // -0.3). Every branch in this file places its prefabs in one of
                                // these two ways, according to which side the effect lands on.
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // The player's damage display is a plain call. The monster's,
                                // Battle_Dam_Mon_Play, is started as a coroutine through
                                // StartCoroutine_Auto. The same split holds everywhere in this
                                // file.
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            else
                            {
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                                // mon_hp is not clamped in this path. Only the repeated-hit
                                // section clamps mon_hp to 0 on its own.
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                        }
                        else if (Roll >= 1)
                        {
                            // ElementRate set above 1 by the element table produces the advantage text,
                            // and below 1 the disadvantage text. At exactly 1 the log shows the
                            // plain damage figure.
                            if (ElementRate > 1)
                            {
                                // Both the advantage and disadvantage lines report the final
                                // FirstInt, which already includes ElementRate and the random
                                // bonus. For example, 15 at ×1.2 gives 18 before the bonus.
                                Owner.Lbl_BattleMsg.text += "属性有利！\n受到了" + FirstInt + "点伤害\n";
                            }
                            else if (ElementRate < 1)
                            {
                                // A ×0.9 claw of 30 becomes 27 after truncation, then gets a 0..5
                                // bonus from a bound of 27/10 + 4 = 6.
                                Owner.Lbl_BattleMsg.text += "属性不利！\n打出了" + FirstInt + "点伤害\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += FirstInt + "的伤害\n";
                            }
                            if (IsUser)
                            {
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                                // A claw that lands damages the defender, the reverse of the
                                // reflect branch. With IsUser the defender is the monster.
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                // For a monster claw that lands, the dragon's hp drops, and it is
                                // clamped only at the end.
                                GameMain.data.hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else
                        {
                            // Roll 0 is the only miss. No HP changes and no effect is spawned, but
                            // the action still finishes through BattleParam like a hit.
                            Owner.Lbl_BattleMsg.text += SecondText + "没有被命中…\n";
                        }
                    }
                    else if (Number == 2)
                    {
                        // For a skill, IsUser again decides who acts. Magic indexes the actor's
                        // equipped-skill array, and the entry it selects becomes SkillCode.
                        if (IsUser)
                        {
                            ThirdText = GameMain.data.dragonName;
                            SecondText = GameMain.data.mon_name;
                            // A skill code splits into tens and units to index MagicName. Code 51
                            // gives row 5, column 1. Code 0 gives row 0, column 0. Codes of 100
                            // and more give rows of 10 and up, such as 150 giving row 15, column
                            // 0.
                            SkillRow = UnityBuiltins.parseInt(GameMain.data.equipWaza[Magic] / 10);
                            SkillColumn = GameMain.data.equipWaza[Magic] % 10;
                            // Skill damage subtracts the absolute value of total defence, so a
                            // negative defence still lowers damage instead of raising it. Attack
                            // 40 against defence -5 gives 35, not 45.
                            FirstInt = GameMain.data.at + GameMain.data.addAt - Mathf.Abs(GameMain.data.mon_df + GameMain.data.mon_addDf);
                            // DefenderElementValue is the target's full attribute value, not reduced to its
                            // units digit. That is why the checks below list x, x+10 and x+20
                            // together.
                            DefenderElementValue = GameMain.data.mon_Zokusei;
                            // SkillCode keeps the whole code, and the branches below choose
                            // on it.
                            SkillCode = GameMain.data.equipWaza[Magic];
                        }
                        else
                        {
                            ThirdText = GameMain.data.mon_name;
                            SecondText = GameMain.data.dragonName;
                            // The monster's skill is read from mon_equipWaza at the same Magic
                            // index, and split the same way into row and column.
                            SkillRow = UnityBuiltins.parseInt(GameMain.data.mon_equipWaza[Magic] / 10);
                            SkillColumn = GameMain.data.mon_equipWaza[Magic] % 10;
                            FirstInt = GameMain.data.mon_at + GameMain.data.mon_addAt - Mathf.Abs(GameMain.data.df + GameMain.data.addDf);
                            // For a monster skill, the dragon's nowBodyID is the value compared
                            // against the element lists below, again without taking the units
                            // digit.
                            DefenderElementValue = GameMain.data.nowBodyID;
                            SkillCode = GameMain.data.mon_equipWaza[Magic];
                        }
                        // The skill bonus uses +9 where the claw uses +4. For 35 damage the bound
                        // is 35/10 + 9 = 12, so 0..11 is added. This is the base value every
                        // damage skill below starts from, before its own multiplier.
                        FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 9));
                        // The floor to 1 comes before the DamageDivisor division, so halved damage can
                        // still come out as 0.
                        if (FirstInt <= 0)
                        {
                            FirstInt = 1;
                        }
                        // Damaging skills in the chain below scale this value. Status-only and
                        // fixed-damage skills either overwrite FirstInt or never read it.
                        FirstInt /= DamageDivisor;
                        // Roll is a 0..9 roll used as a percentage by the status skills. For
                        // example, "< 8" succeeds 80% of the time and "< 9" 90%.
                        Roll = Random.Range(0, 10);
                        Owner.Lbl_BattleMsg.text = ThirdText + "使用了" + GameMain.data.MagicName[SkillRow][SkillColumn] + "！\n";
                        Owner.objwazaName.SetActive(true);
                        // The same skill name appears in the log and on the banner label, both
                        // taken from MagicName with the row and column above.
                        Owner.objwazaName.GetComponent<UILabel>().text = "-" + GameMain.data.MagicName[SkillRow][SkillColumn] + "-";
                        // The TweenAlpha is reset before it plays, so the banner fades in from the
                        // beginning even if the previous fade had not finished.
                        Fader = (TweenAlpha)Owner.objwazaName.GetComponent(typeof(TweenAlpha));
                        Fader.Reset();
                        Fader.Play(true);
                        // Codes 0 and 10 are mid-power hits. Target values 2, 12 or 22 take the
                        // wazaMidSP multiplier, values 1, 11 or 21 take half, and anything else
                        // takes wazaMid. The multipliers are Owner fields, so this code only
                        // decides which one applies. For example, 35 damage against value 11 gives
                        // 17.
                        if (SkillCode == 0 || SkillCode == 10)
                        {
                            if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                            {
                                // The product is truncated to int after the multiply, so
                                // fractional damage is dropped.
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                            {
                                // Halving is integer division, so 1 becomes 0 here, and a halved
                                // skill can deal no damage at all.
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                // The neutral case sets FirstText to an empty string, so the log
                                // line starts directly with the target's name.
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            // One template covers every element case: the optional effectiveness
                            // prefix, the target's name, then the final damage.
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                // The effect is spawned before HP changes. For the monster the
                                // damage display is started as a coroutine right after the
                                // subtraction.
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Fire", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Fire", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 30 || SkillCode == 40)
                        {
                            if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Water", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Water", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 50)
                        {
                            if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaHighSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaHigh);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Water2", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Water2", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 60 || SkillCode == 70)
                        {
                            if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Wood", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                            }
                            else
                            {
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Wood", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                            }
                        }
                        else if (SkillCode == 80)
                        {
                            if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaHighSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaHigh);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Wood2", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Wood2", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 101)
                        {
                            if (DefenderElementValue == 4 || DefenderElementValue == 14 || DefenderElementValue == 24)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Hawly", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Hawly", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 150 || SkillCode == 160)
                        {
                            // Codes 150 and 160 deal the attacker's full attack. There is no
                            // defence, element, random bonus or DamageDivisor halving, and the banner
                            // text has no newline.
                            if (IsUser)
                            {
                                // Codes 150 and 160 read total attack directly, so attack 50+5
                                // deals 55 whatever the target's defence is. The FirstInt computed
                                // before the chain is discarded.
                                FirstInt = GameMain.data.at + GameMain.data.addAt;
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Kamu", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                FirstInt = GameMain.data.mon_at + GameMain.data.mon_addAt;
                                GameMain.data.hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Kamu", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            // The log line is built after both branches, so it shows whichever
                            // FirstInt the side-specific branch just set.
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                        }
                        else if (SkillCode == 1)
                        {
                            // Code 1 deals no direct damage and only sets a burn counter. Roll
                            // below 9 succeeds 90% of the time. Values 2, 12 and 22 burn for 5.
                            // Values 1, 11 and 21 get Random.Range(1, 2), which gives 1 because
                            // the int upper bound is excluded. Every other value gets 2 or 3.
                            if (Roll < 9)
                            {
                                if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                                {
                                    FirstText = "负了严重的烧伤\n";
                                    // A fixed 5 replaces the base damage in FirstInt. From here on
                                    // FirstInt holds a burn count, not damage.
                                    FirstInt = 5;
                                }
                                else if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                                {
                                    FirstText = "负了轻微的烧伤\n";
                                    FirstInt = Random.Range(1, 2);
                                }
                                else
                                {
                                    FirstText = "负了烧伤\n";
                                    // Random.Range(2, 4) with ints gives 2 or 3.
                                    FirstInt = Random.Range(2, 4);
                                }
                            }
                            else
                            {
                                // A resisted burn writes 0, which also clears any burn the target
                                // already had.
                                FirstInt = 0;
                                FirstText = "忍住了！\n";
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/FireSparks", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_burnCnt = FirstInt;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/FireSparks", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // The counter is assigned, not added to, so a new burn replaces
                                // the old count instead of extending it.
                                GameMain.data.burnCnt = FirstInt;
                            }
                        }
                        else if (SkillCode == 11)
                        {
                            // This draw is separate from Roll. Only a 9 out of 0..9 succeeds, a
                            // 10% chance to seal the target's attack for 3.
                            if (Random.Range(0, 10) >= 9)
                            {
                                if (IsUser)
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/VolcanoVoice", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    GameMain.data.mon_atImp = 3;
                                    // When the player's own action succeeds the up sound plays,
                                    // and when the monster's succeeds against the player the down
                                    // sound plays. Skills 52 and 62 choose their sounds the same
                                    // way.
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                else
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/VolcanoVoice", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    // A monster success seals the dragon's attack, which the
                                    // attack-seal checks then enforce on the dragon's next claw or
                                    // heavy hit.
                                    GameMain.data.atImp = 3;
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                // The effect, the sound and this message are all produced only on
                                // success. A failure writes just the failure line.
                                Owner.Lbl_BattleMsg.text += SecondText + "的攻击被封住了\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += "可是没能封印 " + SecondText + "点攻击\n";
                            }
                        }
                        else if (SkillCode == 20)
                        {
                            // Code 20 deals mid-power damage with the same element lists as codes
                            // 0 and 10, and then may also burn the target.
                            if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Lava", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Breath_Lava", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            // The follow-up status is applied only while both sides still have HP
                            // and setCom is not 6, so a hit that already dropped the target to 0
                            // or below adds no burn. Roll comes from the draw made before the
                            // banner, and below 8 is an 80% chance.
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                if (Roll < 8)
                                {
                                    if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                                    {
                                        // FirstInt is reused for the burn count, after the damage
                                        // it held has already been applied and logged.
                                        FirstText = "负了严重的烧伤\n";
                                        FirstInt = 5;
                                    }
                                    else if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                                    {
                                        // As in code 1, this range gives exactly 1.
                                        FirstText = "负了轻微的烧伤\n";
                                        FirstInt = Random.Range(1, 2);
                                    }
                                    else
                                    {
                                        FirstText = "负了烧伤\n";
                                        FirstInt = Random.Range(2, 4);
                                    }
                                }
                                else
                                {
                                    FirstInt = 0;
                                    FirstText = "忍住了！\n";
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                                if (IsUser)
                                {
                                    GameMain.data.mon_burnCnt = FirstInt;
                                }
                                else
                                {
                                    GameMain.data.burnCnt = FirstInt;
                                }
                            }
                        }
                        else if (SkillCode == 21)
                        {
                            // Code 21 raises the actor's own attack, so its effect is placed on
                            // the actor and not on the opponent. The up sound plays on both sides.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/At_Up", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // Random.Range(6, 12) gives 6..11. The buff accumulates on addAt,
                                // so repeated use keeps raising attack until skill 110 clears it.
                                FirstInt = Random.Range(6, 12);
                                GameMain.data.addAt += FirstInt;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/At_Up", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                FirstInt = Random.Range(6, 12);
                                GameMain.data.mon_addAt += FirstInt;
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            Owner.Lbl_BattleMsg.text += ThirdText + "的攻击力提升了" + FirstInt + "点\n";
                        }
                        else if (SkillCode == 31)
                        {
                            // Code 31 sets a sleep counter, with an 80% roll. Values 0, 10 and 20
                            // sleep for 5, values 2, 12 and 22 for 1, and every other value for 2
                            // or 3. While it is nonzero, the first blocking check refuses all of
                            // the target's actions.
                            if (Roll < 8)
                            {
                                if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                                {
                                    FirstText = "被诱入了沉沉梦境\n";
                                    // This value is written into the target's sleep counter below.
                                    FirstInt = 5;
                                }
                                else if (DefenderElementValue == 2 || DefenderElementValue == 12 || DefenderElementValue == 22)
                                {
                                    FirstText = "被诱入了浅浅梦境\n";
                                    FirstInt = Random.Range(1, 2);
                                }
                                else
                                {
                                    FirstText = "被诱入了梦境\n";
                                    FirstInt = Random.Range(2, 4);
                                }
                                // The sleep sound plays only on success. The sleep effect below is
                                // spawned either way.
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A5_01008", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            }
                            else
                            {
                                FirstInt = 0;
                                FirstText = "忍住了！\n";
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/sleep", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // Assigning 0 on a failed roll also wakes a target that was
                                // already asleep.
                                GameMain.data.mon_sleepCnt = FirstInt;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/sleep", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // A monster success puts the dragon to sleep, which the dragon's
                                // sleep check then enforces.
                                GameMain.data.sleepCnt = FirstInt;
                            }
                        }
                        else if (SkillCode == 51)
                        {
                            // Code 51 adds to the actor's own defence buff, so the effect lands on
                            // the actor.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Icewall", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // Random.Range(5, 10) gives 5..9, added on top of any earlier
                                // buff.
                                FirstInt = Random.Range(5, 10);
                                GameMain.data.addDf += FirstInt;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Icewall", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                FirstInt = Random.Range(5, 10);
                                GameMain.data.mon_addDf += FirstInt;
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            Owner.Lbl_BattleMsg.text += ThirdText + "的防御提升了" + FirstInt + "点\n";
                        }
                        else if (SkillCode == 61)
                        {
                            // Another separate draw: 0..8 out of 0..9 passes, a 90% chance.
                            if (Random.Range(0, 10) <= 8)
                            {
                                if (IsUser)
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/tuta", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    // The cut is a third of the target's total defence plus 0..5.
                                    // Total defence 30 gives 10 plus 0..5, so 10..15 in all.
                                    FirstInt = (GameMain.data.mon_df + GameMain.data.mon_addDf) / 3 + Random.Range(0, 6);
                                    // A negative total defence would give a negative cut. Clamping
                                    // it to 0 keeps this skill from ever raising defence.
                                    if (FirstInt < 0)
                                    {
                                        FirstInt = 0;
                                    }
                                    // The cut is taken from the buff field, so addDf can go
                                    // negative while the base df is untouched. Skill 110 later
                                    // resets addDf to 0.
                                    GameMain.data.mon_addDf -= FirstInt;
                                }
                                else
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/tuta", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    FirstInt = (GameMain.data.df + GameMain.data.addDf) / 3 + Random.Range(0, 6);
                                    if (FirstInt < 0)
                                    {
                                        FirstInt = 0;
                                    }
                                    GameMain.data.addDf -= FirstInt;
                                }
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                // The reported amount is the clamped cut, so a target with
                                // negative defence shows a cut of at most 5.
                                Owner.Lbl_BattleMsg.text += SecondText + "的防守降低了" + FirstInt + "点\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += "可是 " + SecondText + "耐住了\n";
                            }
                        }
                        else if (SkillCode == 41)
                        {
                            // Code 41 arms reflection on the actor itself, so its effect lands on
                            // the actor's side and the up sound plays on both sides.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Rasen", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // Arms the reflect flag for 3. The next claw, weak hit or
                                // strongest hit against this side then rebounds, as checked
                                // through ReflectFlg above.
                                GameMain.data.atRetFlg = 3;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Rasen", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // The monster's reflect flag is the one the dragon's claw, weak
                                // hit and strongest hit read as ReflectFlg.
                                GameMain.data.mon_atRetFlg = 3;
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            Owner.Lbl_BattleMsg.text += ThirdText + "摆出了反射攻击的体势\n";
                        }
                        else if (SkillCode == 52)
                        {
                            // Random.Range(0, 5) gives 0..4, and only 3 or 4 pass: a 40% chance to
                            // seal the target's skills for 3.
                            if (Random.Range(0, 5) > 2)
                            {
                                if (IsUser)
                                {
                                    // With IsUser the monster's skill seal is set. The
                                    // special-skill seal check then refuses the monster's next
                                    // skill.
                                    GameMain.data.mon_magicImp = 3;
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                else
                                {
                                    GameMain.data.magicImp = 3;
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + "的特技被封印了\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += "可是没能封印 " + SecondText + "的特技\n";
                            }
                        }
                        else if (SkillCode == 42)
                        {
                            // Code 42 stuns for 3 on Roll 0..5, a 60% chance. A failure writes 0
                            // and so clears any existing stun.
                            if (Roll < 6)
                            {
                                FirstInt = 3;
                                FirstText = "动弹不得了\n";
                            }
                            else
                            {
                                FirstInt = 0;
                                FirstText = "忍住了！\n";
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            if (IsUser)
                            {
                                // While this counter is nonzero, the stun check refuses every
                                // action of the monster.
                                GameMain.data.mon_stanCnt = FirstInt;
                            }
                            else
                            {
                                GameMain.data.stanCnt = FirstInt;
                            }
                        }
                        else if (SkillCode == 62)
                        {
                            // The same 40% draw as code 52, sealing the target's guard for 3
                            // instead.
                            if (Random.Range(0, 5) > 2)
                            {
                                if (IsUser)
                                {
                                    GameMain.data.mon_gardImp = 3;
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/up", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                else
                                {
                                    GameMain.data.gardImp = 3;
                                    GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                                    Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + "的防御被封印了\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += "可是没能封印 " + SecondText + "的防御\n";
                            }
                        }
                        else if (SkillCode == 71)
                        {
                            // Code 71 is a low-power hit using wazaLowSP and wazaLow, strong
                            // against values 1, 11 and 21 and halved against 0, 10 and 20. A 70%
                            // stun follows, under the same both-alive check as the burn follow-up.
                            if (DefenderElementValue == 1 || DefenderElementValue == 11 || DefenderElementValue == 21)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaLowSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else if (DefenderElementValue == 0 || DefenderElementValue == 10 || DefenderElementValue == 20)
                            {
                                FirstInt /= 2;
                                FirstText = "效果不佳！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaLow);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Ryugarami", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Ryugarami", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                if (Roll < 7)
                                {
                                    // The stun count is a fixed 3, written over the damage value
                                    // that FirstInt held.
                                    FirstInt = 3;
                                    FirstText = "动弹不得了\n";
                                }
                                else
                                {
                                    FirstInt = 0;
                                    FirstText = "忍住了！\n";
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                                if (IsUser)
                                {
                                    GameMain.data.mon_stanCnt = FirstInt;
                                }
                                else
                                {
                                    GameMain.data.stanCnt = FirstInt;
                                }
                            }
                        }
                        else if (SkillCode == 81)
                        {
                            // Code 81 halves the target's current HP on a 70% roll. Integer
                            // division removes the smaller half: 45 HP loses 22 and keeps 23, and
                            // 1 HP loses 0. This never drops a living target to 0.
                            if (Roll < 7)
                            {
                                if (IsUser)
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonVoice", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    // The amount is derived from the target's HP alone, so attack,
                                    // defence, elements and DamageDivisor play no part.
                                    FirstInt = GameMain.data.mon_hp / 2;
                                    GameMain.data.mon_hp -= FirstInt;
                                    Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                                }
                                else
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonVoice", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    FirstInt = GameMain.data.hp / 2;
                                    GameMain.data.hp -= FirstInt;
                                    Owner.Battle_Dam_Play(FirstInt);
                                }
                                FirstText = "的HP只剩下一半了\n";
                            }
                            else
                            {
                                FirstInt = 0;
                                FirstText = "忍住了！\n";
                            }
                            // The message is written only while both sides are alive and setCom is
                            // not 6. A failed roll also reaches this check, carrying the resisted
                            // text.
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            }
                        }
                        else if (SkillCode == 91)
                        {
                            if (IsUser)
                            {
                                // Code 91 clears eight of the actor's own negative counters.
                                // Buffs, jumpCnt, hpCnt and atRetFlg are left untouched.
                                GameMain.data.atImp = 0;
                                GameMain.data.gardImp = 0;
                                GameMain.data.magicImp = 0;
                                GameMain.data.burnCnt = 0;
                                GameMain.data.sleepCnt = 0;
                                GameMain.data.stanCnt = 0;
                                GameMain.data.illusionCnt = 0;
                                GameMain.data.poisonCnt = 0;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonLight", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                            }
                            else
                            {
                                GameMain.data.mon_atImp = 0;
                                GameMain.data.mon_gardImp = 0;
                                GameMain.data.mon_magicImp = 0;
                                GameMain.data.mon_burnCnt = 0;
                                GameMain.data.mon_sleepCnt = 0;
                                GameMain.data.mon_stanCnt = 0;
                                GameMain.data.mon_illusionCnt = 0;
                                GameMain.data.mon_poisonCnt = 0;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonLight", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            Owner.Lbl_BattleMsg.text += ThirdText + "的异常状态恢复了\n";
                        }
                        else if (SkillCode == 90)
                        {
                            // Code 90 deals no damage and needs no roll. It sets the actor's hpCnt
                            // to 3 on either side.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/HealWind", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // Only the counter is set here. Nothing in this method reads hpCnt
                                // again, except skill 110, which zeroes it.
                                GameMain.data.hpCnt = 3;
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/HealWind", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hpCnt = 3;
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            }
                            Owner.Lbl_BattleMsg.text += ThirdText + "的治愈能力提高了\n";
                        }
                        else if (SkillCode == 110)
                        {
                            // Code 110 wipes the target's buffs and its positive counters, then
                            // caps its HP. Because addHpMax was just zeroed, the cap is hpMax
                            // alone: with hpMax 100, a former addHpMax of 20 and HP 115, HP ends
                            // at 100.
                            if (IsUser)
                            {
                                GameMain.data.mon_addAt = 0;
                                GameMain.data.mon_addHpMax = 0;
                                GameMain.data.mon_addSpeed = 0;
                                GameMain.data.mon_addDf = 0;
                                GameMain.data.mon_hpCnt = 0;
                                GameMain.data.mon_jumpCnt = 0;
                                GameMain.data.mon_atRetFlg = 0;
                                if (GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax < GameMain.data.mon_hp)
                                {
                                    // The HP cap is applied only when HP is above the maximum, so
                                    // a wounded target keeps its current HP.
                                    GameMain.data.mon_hp = GameMain.data.mon_hpMax;
                                }
                            }
                            else
                            {
                                GameMain.data.addAt = 0;
                                GameMain.data.addHpMax = 0;
                                GameMain.data.addSpeed = 0;
                                GameMain.data.addDf = 0;
                                GameMain.data.hpCnt = 0;
                                GameMain.data.jumpCnt = 0;
                                GameMain.data.atRetFlg = 0;
                                if (GameMain.data.hpMax + GameMain.data.addHpMax < GameMain.data.hp)
                                {
                                    // The same cap for the dragon, applied after its own buffs are
                                    // cleared.
                                    GameMain.data.hp = GameMain.data.hpMax;
                                }
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            Owner.Lbl_BattleMsg.text += SecondText + "的特殊效果被打消了\n";
                            // After the wipe, code 110 also deals mid-power damage from the base
                            // FirstInt computed before the chain, with the strong case for values
                            // 4, 14 and 24.
                            if (DefenderElementValue == 4 || DefenderElementValue == 14 || DefenderElementValue == 24)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Gensyo", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Gensyo", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else if (SkillCode == 111)
                        {
                            if (IsUser)
                            {
                                // Code 111 heals the actor by twice its total speed, needs no roll
                                // and ignores the opponent. Speed 20+5 heals 50.
                                FirstInt = (GameMain.data.speed + GameMain.data.addSpeed) * 2;
                                GameMain.data.hp += FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal2", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                if (GameMain.data.hpMax + GameMain.data.addHpMax < GameMain.data.hp)
                                {
                                    // HP is capped at hpMax plus addHpMax, but the display and the
                                    // log still show the full heal.
                                    GameMain.data.hp = GameMain.data.hpMax + GameMain.data.addHpMax;
                                }
                                Owner.Battle_kaifuku_Play(FirstInt);
                            }
                            else
                            {
                                FirstInt = (GameMain.data.mon_speed + GameMain.data.mon_addSpeed) * 2;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal2", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp += FirstInt;
                                if (GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax < GameMain.data.mon_hp)
                                {
                                    GameMain.data.mon_hp = GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax;
                                }
                                // The monster's heal display is a plain call, unlike its damage
                                // display, which runs as a coroutine.
                                Owner.Battle_kaifuku_Mon_Play(FirstInt);
                            }
                            Owner.Lbl_BattleMsg.text += ThirdText + "的HP回复了" + FirstInt + "点 ";
                        }
                        else if (SkillCode == 120 || SkillCode == 130)
                        {
                            // Codes 120 and 130 deal low-power damage, strong against values 3, 13
                            // and 23, and then try to poison the target.
                            if (DefenderElementValue == 3 || DefenderElementValue == 13 || DefenderElementValue == 23)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaLowSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaLow);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/PoisonFang", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/PoisonFang", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                if (DefenderElementValue == 3 || DefenderElementValue == 13 || DefenderElementValue == 23)
                                {
                                    // A target with value 3, 13 or 23 is always poisoned for 5,
                                    // without any roll.
                                    FirstInt = 5;
                                    FirstText = "中毒了\n";
                                }
                                else if (Roll < 8)
                                {
                                    // Every other value is poisoned for 3 on Roll below 8, an 80%
                                    // chance. A failure writes 0 and clears an existing poison.
                                    FirstInt = 3;
                                    FirstText = "中毒了\n";
                                }
                                else
                                {
                                    FirstInt = 0;
                                    FirstText = "耐住了毒！\n";
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                                if (IsUser)
                                {
                                    GameMain.data.mon_poisonCnt = FirstInt;
                                }
                                else
                                {
                                    GameMain.data.poisonCnt = FirstInt;
                                }
                            }
                        }
                        else if (SkillCode == 140)
                        {
                            // Code 140 is the mid-power form of 120/130, with the same poison
                            // rules.
                            if (DefenderElementValue == 3 || DefenderElementValue == 13 || DefenderElementValue == 23)
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMidSP);
                                FirstText = "效果拔群！！ ";
                            }
                            else
                            {
                                FirstInt = (int)(FirstInt * Owner.wazaMid);
                                FirstText = string.Empty;
                            }
                            Owner.Lbl_BattleMsg.text += FirstText + SecondText + "受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/PoisonFog", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/PoisonFog", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                if (DefenderElementValue == 3 || DefenderElementValue == 13 || DefenderElementValue == 23)
                                {
                                    FirstInt = 5;
                                    FirstText = "中毒了\n";
                                }
                                else if (Roll < 8)
                                {
                                    // Code 140's rolled poison lasts 4 instead of 3. The
                                    // guaranteed case is still 5.
                                    FirstInt = 4;
                                    FirstText = "中毒了\n";
                                }
                                else
                                {
                                    FirstInt = 0;
                                    FirstText = "耐住了毒！\n";
                                }
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                                if (IsUser)
                                {
                                    GameMain.data.mon_poisonCnt = FirstInt;
                                }
                                else
                                {
                                    GameMain.data.poisonCnt = FirstInt;
                                }
                            }
                        }
                        else if (SkillCode == 121)
                        {
                            // Code 121 sets the target's illusion counter to 5 on an 80% roll.
                            // While it is nonzero, the target's own claws and heavy hits use
                            // HitRange 1, a 50% miss chance.
                            if (Roll < 8)
                            {
                                // No damage is dealt and nothing about damage is logged, so the
                                // base FirstInt is simply overwritten.
                                FirstInt = 5;
                                FirstText = "被黑暗包裹了\n";
                            }
                            else
                            {
                                FirstInt = 0;
                                FirstText = "忍住了！\n";
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/SmokeScreen", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // A failure writes 0, which clears an illusion the target already
                                // had. The effect and sound play either way.
                                GameMain.data.mon_illusionCnt = FirstInt;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/SmokeScreen", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.illusionCnt = FirstInt;
                            }
                            GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/down", typeof(AudioClip));
                            Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                        }
                        else if (SkillCode == 141)
                        {
                            // Code 141 drains the base FirstInt from before the chain, with no
                            // element multiplier, on a 90% roll. The target loses the full amount
                            // and the actor gains it up to its maximum.
                            if (Roll < 9)
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + "吸走了" + FirstInt + "点HP\n";
                                if (IsUser)
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/eat", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    GameMain.data.mon_hp -= FirstInt;
                                    // The drained amount is not limited by the target's remaining
                                    // HP, so the actor can gain more than the target had left.
                                    GameMain.data.hp += FirstInt;
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    // The actor's HP is capped at hpMax plus addHpMax, but the
                                    // heal display and the log still report the full FirstInt.
                                    if (GameMain.data.hp > GameMain.data.hpMax + GameMain.data.addHpMax)
                                    {
                                        GameMain.data.hp = GameMain.data.hpMax + GameMain.data.addHpMax;
                                    }
                                    Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                                    // Both displays are shown: damage on the monster, started as a
                                    // coroutine, and healing on the dragon.
                                    Owner.Battle_kaifuku_Play(FirstInt);
                                }
                                else
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/eat", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    GameMain.data.hp -= FirstInt;
                                    GameMain.data.mon_hp += FirstInt;
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    if (GameMain.data.mon_hp > GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax)
                                    {
                                        GameMain.data.mon_hp = GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax;
                                    }
                                    Owner.Battle_Dam_Play(FirstInt);
                                    Owner.Battle_kaifuku_Mon_Play(FirstInt);
                                }
                                // This line follows the drain line, so a successful drain logs two
                                // lines with the same amount.
                                Owner.Lbl_BattleMsg.text += ThirdText + "的HP回复了" + FirstInt + "点 ";
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + "忍住了！\n";
                            }
                        }
                        else if (SkillCode == 100)
                        {
                            // Code 100 is the same drain as 141, with a different first effect.
                            if (Roll < 9)
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + "吸走了" + FirstInt + "点HP\n";
                                if (IsUser)
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/nikukyu", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    // TargetObject is reassigned, so only the heal effect stays
                                    // referenced. The first effect instance remains in the scene.
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    GameMain.data.mon_hp -= FirstInt;
                                    GameMain.data.hp += FirstInt;
                                    if (GameMain.data.hp > GameMain.data.hpMax + GameMain.data.addHpMax)
                                    {
                                        GameMain.data.hp = GameMain.data.hpMax + GameMain.data.addHpMax;
                                    }
                                    Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                                    Owner.Battle_kaifuku_Play(FirstInt);
                                }
                                else
                                {
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/nikukyu", typeof(GameObject)));
                                    TargetObject.transform.parent = Owner.objMyEffectPosition;
                                    TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                                    TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                    GameMain.data.hp -= FirstInt;
                                    GameMain.data.mon_hp += FirstInt;
                                    if (GameMain.data.mon_hp > GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax)
                                    {
                                        GameMain.data.mon_hp = GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax;
                                    }
                                    Owner.Battle_Dam_Play(FirstInt);
                                    Owner.Battle_kaifuku_Mon_Play(FirstInt);
                                }
                                Owner.Lbl_BattleMsg.text += ThirdText + "的HP回复了" + FirstInt + "点 ";
                                GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
                                Owner.StartCoroutine_Auto(Owner.PlayAudioClip(GameMain.SoundEffect, null, Owner.transform.position, 1f, false, true));
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + "忍住了！\n";
                            }
                        }
                        else if (SkillCode == 151)
                        {
                            // Code 151 uses total speed instead of attack, minus the absolute
                            // value of defence, floored at 1 before wazaLow is applied. It has no
                            // random bonus, no element check and no DamageDivisor halving.
                            if (IsUser)
                            {
                                // Speed 30 against defence 20 gives 10, which wazaLow then scales.
                                FirstInt = GameMain.data.speed + GameMain.data.addSpeed - Mathf.Abs(GameMain.data.mon_df + GameMain.data.mon_addDf);
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                // The multiply comes after the floor, so the final value depends
                                // on the wazaLow field and is not floored again.
                                FirstInt = (int)(FirstInt * Owner.wazaLow);
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/tail", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                FirstInt = GameMain.data.mon_speed + GameMain.data.mon_addSpeed - Mathf.Abs(GameMain.data.df + GameMain.data.addDf);
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                FirstInt = (int)(FirstInt * Owner.wazaLow);
                                GameMain.data.hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/tail", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                        }
                        else if (SkillCode == 161 || SkillCode == 170)
                        {
                            // Codes 161 and 170 deal no damage. They only lift the actor into the
                            // air with a jump counter of 2.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/RyuHisyou", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // This counter makes both sides' non-skill actions fail the jump
                                // checks until it returns to 0.
                                GameMain.data.jumpCnt = 2;
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/RyuHisyou", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_jumpCnt = 2;
                            }
                            Owner.Lbl_BattleMsg.text += ThirdText + "飞上了高空\n";
                        }
                        else if (SkillCode == 171)
                        {
                            // Code 171 deals the actor's total speed as damage, floored at 1, and
                            // ignores defence, elements and DamageDivisor.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Ryuseigun", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // Speed 25+5 deals 30 whatever the target's defence is.
                                FirstInt = GameMain.data.speed + GameMain.data.addSpeed;
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Ryuseigun", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                FirstInt = GameMain.data.mon_speed + GameMain.data.mon_addSpeed;
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                        }
                        else if (SkillCode == 190)
                        {
                            if (IsUser)
                            {
                                // Code 190 is the same full-attack hit as codes 150 and 160, with
                                // a different effect.
                                FirstInt = GameMain.data.at + GameMain.data.addAt;
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/EndofEyes", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                FirstInt = GameMain.data.mon_at + GameMain.data.mon_addAt;
                                GameMain.data.hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/EndofEyes", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                        }
                        else if (SkillCode == 191)
                        {
                            // Code 191 halves the target's HP like code 81 but without a roll, so
                            // it always applies.
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonVoice", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // mon_hp 60 loses 30. An odd value such as 61 also loses 30 and
                                // keeps 31.
                                FirstInt = GameMain.data.mon_hp / 2;
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/DragonVoice", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                FirstInt = GameMain.data.hp / 2;
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            // The text is set before the both-alive check, and the log line is
                            // written only when that check passes.
                            FirstText = "的HP只剩下一半了\n";
                            if (GameMain.data.hp > 0 && GameMain.data.mon_hp > 0 && GameMain.data.setCom != 6)
                            {
                                Owner.Lbl_BattleMsg.text += SecondText + FirstText;
                            }
                        }
                        else if (SkillCode == 200)
                        {
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                // Code 200 repeats the speed-as-damage rule of code 171, floored
                                // at 1 and ignoring defence.
                                FirstInt = GameMain.data.speed + GameMain.data.addSpeed;
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                FirstInt = GameMain.data.mon_speed + GameMain.data.mon_addSpeed;
                                if (FirstInt <= 0)
                                {
                                    FirstInt = 1;
                                }
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                        }
                    }
                    else if (Number == 3)
                    {
                        // Guard shows its own banner and heals the actor instead of attacking. No
                        // hit roll, DamageDivisor or element applies.
                        Owner.objwazaName.SetActive(true);
                        Owner.objwazaName.GetComponent<UILabel>().text = "-防御-";
                        Fader = (TweenAlpha)Owner.objwazaName.GetComponent(typeof(TweenAlpha));
                        Fader.Reset();
                        Fader.Play(true);
                        if (IsUser)
                        {
                            Owner.Lbl_BattleMsg.text = GameMain.data.dragonName + "在防御！\n";
                            // Healing is total speed divided by 1.5 and truncated, so speed 30
                            // heals 20.
                            FirstInt = (int)((GameMain.data.speed + GameMain.data.addSpeed) / 1.5f);
                            // The player's bonus bound here is 20/10 + 4 = 6, so 0..5 is added.
                            // The monster's branch uses +9 instead, giving 0..10 for the same 20.
                            FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 4));
                            GameMain.data.hp += FirstInt;
                            if (GameMain.data.hpMax + GameMain.data.addHpMax < GameMain.data.hp)
                            {
                                GameMain.data.hp = GameMain.data.hpMax + GameMain.data.addHpMax;
                            }
                            Owner.Lbl_BattleMsg.text += GameMain.data.dragonName + "回复了" + FirstInt + "点\n";
                            TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                            TargetObject.transform.parent = Owner.objMyEffectPosition;
                            TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                            // The display and the log show the full heal even when the cap above
                            // trimmed it.
                            Owner.Battle_kaifuku_Play(FirstInt);
                        }
                        else
                        {
                            Owner.Lbl_BattleMsg.text = GameMain.data.mon_name + "在防御！\n";
                            FirstInt = (int)((GameMain.data.mon_speed + GameMain.data.mon_addSpeed) / 1.5f);
                            // A monster with speed 45 heals 30 plus 0..11.
                            FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 9));
                            GameMain.data.mon_hp += FirstInt;
                            if (GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax < GameMain.data.mon_hp)
                            {
                                GameMain.data.mon_hp = GameMain.data.mon_hpMax + GameMain.data.mon_addHpMax;
                            }
                            Owner.Lbl_BattleMsg.text += GameMain.data.mon_name + "回复了" + FirstInt + "点\n";
                            TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Heal", typeof(GameObject)));
                            TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                            Owner.Battle_kaifuku_Mon_Play(FirstInt);
                        }
                    }
                    else if (Number == 4)
                    {
                        // The weak hit works out base damage, hit range, reflection and elements
                        // just as the claw does.
                        if (IsUser)
                        {
                            ThirdText = GameMain.data.dragonName;
                            SecondText = GameMain.data.mon_name;
                            // Base damage is total attack minus total defence, so 50 against 20
                            // starts at 30 before the bonus and the division by 3.
                            FirstInt = GameMain.data.at + GameMain.data.addAt - (GameMain.data.mon_df + GameMain.data.mon_addDf);
                            // The same 64-based hit range as the claw, clamped to 1..64 below.
                            HitRange = 64 - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed - (GameMain.data.speed + GameMain.data.addSpeed));
                            if (GameMain.data.illusionCnt != 0)
                            {
                                HitRange = 1;
                            }
                            ReflectFlg = GameMain.data.mon_atRetFlg;
                            ElementRate = 1;
                            DefenderElement = (byte)(GameMain.data.mon_Zokusei % 10);
                            AttackerElement = (byte)(GameMain.data.nowBodyID % 10);
                        }
                        else
                        {
                            ThirdText = GameMain.data.mon_name;
                            SecondText = GameMain.data.dragonName;
                            // The monster's attack against the dragon's total defence, mirroring
                            // the dragon's branch.
                            FirstInt = GameMain.data.mon_at + GameMain.data.mon_addAt - (GameMain.data.df + GameMain.data.addDf);
                            HitRange = 64 - (GameMain.data.speed + GameMain.data.addSpeed - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed));
                            if (GameMain.data.mon_illusionCnt != 0)
                            {
                                HitRange = 1;
                            }
                            ReflectFlg = GameMain.data.atRetFlg;
                            ElementRate = 1;
                            DefenderElement = (byte)(GameMain.data.nowBodyID % 10);
                            AttackerElement = (byte)(GameMain.data.mon_Zokusei % 10);
                        }
                        // Only the three-element cycle is applied here. Elements 3 and 4 keep
                        // ElementRate 1 against each other in this action.
                        if (AttackerElement == 0 && DefenderElement == 2) { ElementRate = 1.2f; }
                        if (AttackerElement == 2 && DefenderElement == 1) { ElementRate = 1.2f; }
                        if (AttackerElement == 1 && DefenderElement == 0) { ElementRate = 1.2f; }
                        if (AttackerElement == 0 && DefenderElement == 1) { ElementRate = 0.9f; }
                        if (AttackerElement == 2 && DefenderElement == 0) { ElementRate = 0.9f; }
                        if (AttackerElement == 1 && DefenderElement == 2) { ElementRate = 0.9f; }
                        if (HitRange > 64)
                        {
                            HitRange = 64;
                        }
                        if (HitRange < 1)
                        {
                            HitRange = 1;
                        }
                        // Roll 0 is still the only miss, with the same 1/(HitRange+1) chance as
                        // the claw.
                        Roll = Random.Range(0, HitRange + 1);
                        // Here the random bonus is added before dividing by DamageDivisor and by 3.
                        // For example, 30 raw damage plus 0..11, with DamageDivisor 1 and ElementRate 1,
                        // gives 10..13.
                        FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 9));
                        FirstInt = (int)(FirstInt / DamageDivisor * ElementRate / 3);
                        // Dividing by 3 often lands on 0, and this floor raises it to 1. A raw 2
                        // plus a 0..8 bonus gives at most 10/3 = 3.
                        if (FirstInt <= 0)
                        {
                            FirstInt = 1;
                        }
                        // The log opens with the poor-condition line in place of an announcement,
                        // and no banner is shown for this action.
                        Owner.Lbl_BattleMsg.text = ThirdText + "状态不好…\n";
                        // As with the claw, reflection is tested before the roll, so a reflected
                        // weak hit always hits the attacker.
                        if (ReflectFlg != 0)
                        {
                            Owner.Lbl_BattleMsg.text += SecondText + "的攻击反射，让自己受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                GameMain.data.hp -= FirstInt;
                                // AttackMin is used both for the reflected weak hit and for the
                                // one that lands.
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackMin", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            else
                            {
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackMin", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                        }
                        else if (Roll >= 1)
                        {
                            // The advantage and disadvantage lines report the value after the
                            // division by 3.
                            if (ElementRate > 1)
                            {
                                Owner.Lbl_BattleMsg.text += "属性有利！\n受到了" + FirstInt + "点伤害\n";
                            }
                            else if (ElementRate < 1)
                            {
                                Owner.Lbl_BattleMsg.text += "属性不利！\n打出了" + FirstInt + "点伤害\n";
                            }
                            else
                            {
                                Owner.Lbl_BattleMsg.text += FirstInt + "点伤害\n";
                            }
                            if (IsUser)
                            {
                                GameMain.data.mon_hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackMin", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                GameMain.data.hp -= FirstInt;
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackMin", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else
                        {
                            Owner.Lbl_BattleMsg.text += SecondText + "没有被命中…\n";
                        }
                    }
                    else if (Number == 5)
                    {
                        // The strongest hit shows a banner and multiplies total attack by 1.8
                        // before subtracting defence, then truncates the float. Attack 50 against
                        // defence 20 gives 90 - 20 = 70. No element table is used.
                        Owner.objwazaName.SetActive(true);
                        Owner.objwazaName.GetComponent<UILabel>().text = "-最强的一击-";
                        Fader = (TweenAlpha)Owner.objwazaName.GetComponent(typeof(TweenAlpha));
                        Fader.Reset();
                        Fader.Play(true);
                        if (IsUser)
                        {
                            ThirdText = GameMain.data.dragonName;
                            SecondText = GameMain.data.mon_name;
                            // The multiply applies to attack alone, so defence is subtracted at
                            // full size.
                            FirstInt = (int)((GameMain.data.at + GameMain.data.addAt) * 1.8f - (GameMain.data.mon_df + GameMain.data.mon_addDf));
                            HitRange = 64 - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed - (GameMain.data.speed + GameMain.data.addSpeed));
                            if (GameMain.data.illusionCnt != 0)
                            {
                                HitRange = 1;
                            }
                            // Reflection is read here just as for the claw. A reflected strongest
                            // hit deals its full amount back to the attacker.
                            ReflectFlg = GameMain.data.mon_atRetFlg;
                        }
                        else
                        {
                            ThirdText = GameMain.data.mon_name;
                            SecondText = GameMain.data.dragonName;
                            FirstInt = (int)((GameMain.data.mon_at + GameMain.data.mon_addAt) * 1.8f - (GameMain.data.df + GameMain.data.addDf));
                            HitRange = 64 - (GameMain.data.speed + GameMain.data.addSpeed - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed));
                            if (GameMain.data.mon_illusionCnt != 0)
                            {
                                HitRange = 1;
                            }
                            ReflectFlg = GameMain.data.atRetFlg;
                        }
                        if (HitRange > 64)
                        {
                            HitRange = 64;
                        }
                        if (HitRange < 1)
                        {
                            HitRange = 1;
                        }
                        // Roll uses the same clamped range as the claw, so the strongest hit
                        // misses just as often.
                        Roll = Random.Range(0, HitRange + 1);
                        // For 70 the bound is 70/10 + 9 = 16, so the result is 70..85. Halved by
                        // DamageDivisor 2, that becomes 35..42.
                        FirstInt += Random.Range(0, UnityBuiltins.parseInt(FirstInt / 10 + 9));
                        if (FirstInt <= 0)
                        {
                            FirstInt = 1;
                        }
                        // Halving by DamageDivisor comes after the floor to 1, so a halved 1 becomes
                        // 0.
                        FirstInt /= DamageDivisor;
                        // The announcement overwrites the log. The reflect, hit and miss lines
                        // append to it.
                        Owner.Lbl_BattleMsg.text = ThirdText + "使用了最强的一击\n";
                        if (ReflectFlg != 0)
                        {
                            Owner.Lbl_BattleMsg.text += SecondText + "的攻击反射，让自己受到了" + FirstInt + "点伤害\n";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                // The dragon takes its own amplified damage when the monster's
                                // reflect flag is set.
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                        }
                        else if (Roll >= 1)
                        {
                            // This landed message has no trailing newline, unlike the claw's.
                            Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "的伤害";
                            if (IsUser)
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                                GameMain.data.mon_hp -= FirstInt;
                                Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                            }
                            else
                            {
                                TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/AttackSP", typeof(GameObject)));
                                TargetObject.transform.parent = Owner.objMyEffectPosition;
                                TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                                GameMain.data.hp -= FirstInt;
                                Owner.Battle_Dam_Play(FirstInt);
                            }
                        }
                        else
                        {
                            Owner.Lbl_BattleMsg.text += SecondText + "没有被命中…\n";
                        }
                    }
                    // Only skill code 131 carries on into the repeated-hit section. It has no
                    // branch in the skill chain, so it arrives with just the banner and the base
                    // FirstInt set. Every other action, including an unknown Number, clamps the
                    // player's HP, calls BattleParam and finishes with state 1.
                    if (Number != 2 || SkillCode != 131)
                    {
                        // Only the player's HP is clamped on this path. The monster's may stay
                        // negative.
                        if (GameMain.data.hp < 0)
                        {
                            GameMain.data.hp = 0;
                        }
                        // BattleParam is called after the clamp, so it sees a player HP of 0 or
                        // more.
                        Owner.BattleParam();
                        // YieldDefault(1) records the finished state, and returning false ends the
                        // coroutine without another wait.
                        YieldDefault(1);
                        return false;
                    }
                }
                Roll = Random.Range(0, 10);
                // The hit range is worked out again on every pass, so speed or illusion changes
                // made during the 0.2 s wait take effect. The same 64-based formula and clamps as
                // the claw are used.
                if (IsUser)
                {
                    // For the dragon's passes, monster speed 30 against dragon speed 20 gives 54.
                    HitRange = 64 - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed - (GameMain.data.speed + GameMain.data.addSpeed));
                    if (GameMain.data.illusionCnt != 0)
                    {
                        HitRange = 1;
                    }
                }
                else
                {
                    // For the monster's passes the speeds are swapped. Illusion on the monster
                    // drops the range to 1.
                    HitRange = 64 - (GameMain.data.speed + GameMain.data.addSpeed - (GameMain.data.mon_speed + GameMain.data.mon_addSpeed));
                    if (GameMain.data.mon_illusionCnt != 0)
                    {
                        HitRange = 1;
                    }
                }
                // The same clamp to 1..64 as the single-step actions, keeping the roll bound at 2
                // or more.
                if (HitRange > 64)
                {
                    HitRange = 64;
                }
                if (HitRange < 1)
                {
                    HitRange = 1;
                }
                // This roll decides whether the pass connects: 0 misses, and anything else hits.
                Roll = Random.Range(0, HitRange + 1);
                // FirstInt is divided again on every pass, so each hit builds on the one before. A
                // base of 30 gives 10 plus 0..5 on the first hit, say 12. The second gives 4 plus
                // 0..5, say 7. The third gives 2 plus 0..5.
                FirstInt = FirstInt / 3 + Random.Range(0, 6);
                // The floor only matters when FirstInt was already 0 or less. A base of 0 plus a
                // draw of 0 becomes 1.
                if (FirstInt <= 0)
                {
                    FirstInt = 1;
                }
                // This section has no reflection check, so a reflect flag on the target does not
                // turn these hits back.
                if (Roll >= 1)
                {
                    // The amount is logged without a trailing newline, so consecutive hits run
                    // together on one log line.
                    Owner.Lbl_BattleMsg.text += SecondText + "受到了" + FirstInt + "点伤害";
                    if (IsUser)
                    {
                        TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                        TargetObject.transform.localPosition = GameMain.insSubDragon.transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
                        GameMain.data.mon_hp -= FirstInt;
                        // Unlike the single-step actions, each repeated hit clamps the target's HP
                        // at 0 at once, before BattleEnd is checked for the next repeat.
                        if (GameMain.data.mon_hp < 0)
                        {
                            GameMain.data.mon_hp = 0;
                        }
                        Owner.StartCoroutine_Auto(Owner.Battle_Dam_Mon_Play(FirstInt));
                    }
                    else
                    {
                        TargetObject = (GameObject)Object.Instantiate((GameObject)Resources.Load("Effect/Attack", typeof(GameObject)));
                        TargetObject.transform.parent = Owner.objMyEffectPosition;
                        TargetObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                        // The dragon's HP is clamped here as well, one hit at a time.
                        GameMain.data.hp -= FirstInt;
                        if (GameMain.data.hp < 0)
                        {
                            GameMain.data.hp = 0;
                        }
                        // The damage display is shown for every pass that connects.
                        Owner.Battle_Dam_Play(FirstInt);
                    }
                }
                else
                {
                    // A miss still counts as one of the three passes, since RepeatCount advances
                    // either way.
                    Owner.Lbl_BattleMsg.text += SecondText + "没有被命中…\n";
                }
                // RepeatCount counts resumes. Yields happen while it is 0 or 1, which gives at most
                // three hits in total, 0.2 s apart. The sequence stops early once the battle is
                // decided.
                if (RepeatCount <= 1 && Owner.BattleEnd() == 0)
                {
                    // RepeatCount is raised before yielding, so the pass that starts with
                    // RepeatCount at 2 is the last one.
                    RepeatCount++;
                    // Yield(2, ...) records state 2, so the next MoveNext, after Unity waits 0.2
                    // s, skips straight to this repeated-hit section.
                    return Yield(2, new WaitForSeconds(0.2f));
                }
                // The final pass clamps the player's HP just as the single-step actions do, then
                // hands over to BattleParam.
                if (GameMain.data.hp < 0)
                {
                    GameMain.data.hp = 0;
                }
                // BattleParam runs once at the end of the sequence, not after each repeated hit.
                Owner.BattleParam();
                // State 1 makes any later MoveNext return false at the first check.
                YieldDefault(1);
                return false;
            }
        }
    }
}
