/*
 * Resolves one battle action, as a Unity coroutine, for either the player's dragon (user true) or
 * the monster (user false). It first ends at once if BattleEnd reports the battle over or if a
 * status counter blocks the chosen command. Otherwise it branches on com: 1 is a basic attack, 2
 * is a skill picked from the actor's equipped list by setMagic, 3 defends and heals, 4 is a
 * weakened attack and 5 a heavy attack. Each branch reads and writes the shared data object (HP,
 * buffs, status counters), writes the outcome to Lbl_BattleMsg, and usually spawns an effect
 * prefab from Resources and starts a damage or heal display routine. Only the multi-hit skill
 * waits between steps; at the end the player's HP is floored at zero and BattleParam is called.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// user picks the actor: true means the player's dragon acts on the monster, false the reverse,
	/// and every branch mirrors its field names (hp/mon_hp, at/mon_at and so on) by this flag. com
	/// selects the command, and a value outside 1 to 5 changes nothing but the final HP floor and
	/// the BattleParam call. setMagic is an index into equipWaza or mon_equipWaza and is read only
	/// when com is 2.
	/// </summary>
	public virtual IEnumerator Battle_Logic(bool user, int com, byte setMagic)
	{
		// dam is reused throughout: it holds damage in attack branches, the heal amount for heals,
		// the buff or debuff size for stat skills, and the turn counter written into a status
		// field for status skills, so its meaning depends on the branch.
		int dam;
		dam = default(int);
		// sam and sam2 first split the equipped skill code into the two indices of data.MagicName;
		// in the multi-hit skill sam is reused as the hit range.
		int sam;
		sam = default(int);
		int sam2;
		sam2 = default(int);
		// i is the upper bound of the hit roll in commands 1, 4 and 5; the roll misses only when
		// it comes out 0.
		int i;
		i = default(int);
		int select;
		select = default(int);
		int id;
		id = default(int);
		int rnd;
		rnd = default(int);
		// bougyo is the damage divisor, 1 normally and 2 when the defender has setWaza set to 99.
		byte bougyo;
		bougyo = default(byte);
		// atRetFlg holds the defender's reflect counter; when it is nonzero, commands 1, 4 and 5
		// hurt the attacker instead and skip the hit roll.
		int atRetFlg;
		atRetFlg = default(int);
		string plusMsg = null;
		string enamyName = null;
		string myName = null;
		int lop;
		lop = default(int);
		// hosei is the element multiplier applied in commands 1 and 4, and its value also chooses
		// which damage message is shown.
		float hosei;
		hosei = default(float);
		// enID and myID are the last decimal digit of the defender's and attacker's element
		// values, and only that digit is compared in the element table.
		byte enID;
		enID = default(byte);
		byte myID;
		myID = default(byte);
		GameObject ef;
		ef = default(GameObject);
		TweenAlpha ef2;
		ef2 = default(TweenAlpha);
		// Checked before anything else so that no message is written, no state is changed and no
		// effect is spawned once the battle has been decided.
		if (BattleEnd() != 0)
		{
			yield break;
		}
		// Each blocking check below replaces the message label text rather than appending to it
		// and then ends the coroutine before any yield. The order matters: sleep, then stun, then
		// the seals, then airborne states, so when several apply only the first one's message
		// appears.
		if (user && data.sleepCnt != 0)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "睡着了…" + '\n');
			yield break;
		}
		if (!user && data.mon_sleepCnt != 0)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "睡着了…" + '\n');
			yield break;
		}
		// Stun blocks every command just like sleep; the two counters are set by skills 42 and 71
		// further down.
		if (user && data.stanCnt != 0)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "动弹不得…" + '\n');
			yield break;
		}
		if (!user && data.mon_stanCnt != 0)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "动弹不得…" + '\n');
			yield break;
		}
		// The attack seal blocks command 1 here and commands 4 and 5 in the next pair of checks
		// (com >= 4), but it does not block skills or defending.
		if (user && data.atImp != 0 && com == 1)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "攻击被封印，什么也不能做…" + '\n');
			yield break;
		}
		if (!user && data.mon_atImp != 0 && com == 1)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "攻击被封印，什么也不能做…" + '\n');
			yield break;
		}
		if (user && data.atImp != 0 && com >= 4)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "攻击被封印，什么也不能做…" + '\n');
			yield break;
		}
		if (!user && data.mon_atImp != 0 && com >= 4)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "攻击被封印，什么也不能做…" + '\n');
			yield break;
		}
		// The guard seal blocks only the defend command 3.
		if (user && data.gardImp != 0 && com == 3)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "防御被封印，什么也不能做…" + '\n');
			yield break;
		}
		if (!user && data.mon_gardImp != 0 && com == 3)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "防御被封印，什么也不能做…" + '\n');
			yield break;
		}
		// While the actor itself is airborne (jumpCnt set by skills 161 and 170) every command
		// except a skill is refused. The jump counter of the opponent then blocks the actor's
		// non-skill commands too, with a different message, in the next pair of checks.
		if (user && data.jumpCnt != 0 && com != 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "飞在高空中…" + '\n');
			yield break;
		}
		if (!user && data.mon_jumpCnt != 0 && com != 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "飞在高空中…" + '\n');
			yield break;
		}
		// An airborne opponent keeps the actor from using anything but a skill, so neither side
		// can land a basic, weak, heavy or defend command while either side is airborne.
		if (user && data.mon_jumpCnt != 0 && com != 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "由于大风而动弹不得…" + '\n');
			yield break;
		}
		if (!user && data.jumpCnt != 0 && com != 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "由于大风而动弹不得…" + '\n');
			yield break;
		}
		// The skill seal is checked after the airborne checks, so an airborne actor picking a
		// skill can still be stopped here.
		if (user && data.magicImp != 0 && com == 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "特技被封印，什么也不能做…" + '\n');
			yield break;
		}
		if (!user && data.mon_magicImp != 0 && com == 2)
		{
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "特技被封印，什么也不能做…" + '\n');
			yield break;
		}
		// Damage divisor: 1 by default, raised to 2 when the side being attacked has setWaza 99.
		// Integer division is used in commands 1 and 4, so with bougyo 2 an odd base of 31 becomes
		// 15.
		bougyo = 1;
		if (user && data.mon_setWaza == 99)
		{
			bougyo = 2;
		}
		if (!user && data.setWaza == 99)
		{
			bougyo = 2;
		}
		// Basic attack: base damage is attack plus attack buff minus the defender's defence plus
		// defence buff, with no absolute value, so a stronger defence gives a negative base that
		// the clamp below lifts to 1.
		if (com == 1)
		{
			if (user)
			{
				myName = data.dragonName;
				enamyName = data.mon_name;
				// Hit range: 64 minus the speed lead of the defender over the attacker. Equal
				// speeds give 64; a defender faster by 40 gives 24; an attacker faster gives more
				// than 64, which is clamped back to 64 below.
				dam = data.at + data.addAt - (data.mon_df + data.mon_addDf);
				i = 64 - (data.mon_speed + data.mon_addSpeed - (data.speed + data.addSpeed));
				// The attacker's own illusion counter (set on it by the opponent's skill 121)
				// forces the range to 1, giving a one-in-two miss chance.
				if (data.illusionCnt != 0)
				{
					i = 1;
				}
				// The reflect state is read from the defender, not the attacker, because it
				// belongs to the side that set it with skill 41.
				atRetFlg = data.mon_atRetFlg;
				hosei = 1f;
				// Element table on the last digits: 0 beats 2, 2 beats 1 and 1 beats 0 for a 1.2
				// multiplier, the reverse pairs get 0.9, and 3 and 4 each get 1.15 against the
				// other. Any other pairing, including equal digits, keeps 1.
				enID = (byte)(data.mon_Zokusei % 10);
				myID = (byte)(data.nowBodyID % 10);
				if (myID == 0 && enID == 2)
				{
					hosei = 1.2f;
				}
				if (myID == 2 && enID == 1)
				{
					hosei = 1.2f;
				}
				if (myID == 1 && enID == 0)
				{
					hosei = 1.2f;
				}
				if (myID == 0 && enID == 1)
				{
					hosei = 0.9f;
				}
				if (myID == 2 && enID == 0)
				{
					hosei = 0.9f;
				}
				if (myID == 1 && enID == 2)
				{
					hosei = 0.9f;
				}
				// Unlike the cycle of 0, 1 and 2, the 3 and 4 pair has no reduced direction: both
				// sides deal the increased multiplier against each other.
				if (myID == 3 && enID == 4)
				{
					hosei = 1.15f;
				}
				if (myID == 4 && enID == 3)
				{
					hosei = 1.15f;
				}
			}
			else
			{
				// Monster-side mirror of the block above: the player's nowBodyID becomes the
				// defending element and mon_Zokusei the attacking one.
				myName = data.mon_name;
				enamyName = data.dragonName;
				dam = data.mon_at + data.mon_addAt - (data.df + data.addDf);
				// Same hit-range formula with the roles swapped: a player faster than the monster
				// by 10 leaves the monster a range of 54.
				i = 64 - (data.speed + data.addSpeed - (data.mon_speed + data.mon_addSpeed));
				if (data.mon_illusionCnt != 0)
				{
					i = 1;
				}
				atRetFlg = data.atRetFlg;
				hosei = 1f;
				enID = (byte)(data.nowBodyID % 10);
				myID = (byte)(data.mon_Zokusei % 10);
				if (myID == 0 && enID == 2)
				{
					hosei = 1.2f;
				}
				if (myID == 2 && enID == 1)
				{
					hosei = 1.2f;
				}
				if (myID == 1 && enID == 0)
				{
					hosei = 1.2f;
				}
				if (myID == 0 && enID == 1)
				{
					hosei = 0.9f;
				}
				if (myID == 2 && enID == 0)
				{
					hosei = 0.9f;
				}
				if (myID == 1 && enID == 2)
				{
					hosei = 0.9f;
				}
				if (myID == 3 && enID == 4)
				{
					hosei = 1.15f;
				}
				if (myID == 4 && enID == 3)
				{
					hosei = 1.15f;
				}
			}
			// Clamp the hit range into 1 to 64. The lower bound keeps the roll from ever being a
			// guaranteed miss; the upper bound caps hit chance at 64 in 65.
			if (i > 64)
			{
				i = 64;
			}
			if (i < 1)
			{
				i = 1;
			}
			// The integer overload of Random.Range excludes its maximum, so the roll is 0 to i and
			// only 0 misses. With i = 64 the miss chance is 1 in 65; with i = 1 it is 1 in 2.
			rnd = UnityEngine.Random.Range(0, i + 1);
			// Order: integer-divide by bougyo first, then scale by the element multiplier and
			// truncate. Example: base 30, bougyo 1, hosei 1.2 gives 36; with bougyo 2 it gives 15
			// * 1.2 = 18.
			dam = (int)((float)(dam / bougyo) * hosei);
			// Random bonus from 0 to dam/10 + 3 inclusive. For dam 36 that is 0 to 6, so the final
			// damage lands in 36 to 42.
			dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 4));
			// A non-positive result, from weak attacks or strong defences, is raised to 1 so every
			// hit that lands does at least 1 damage.
			if (dam <= 0)
			{
				dam = 1;
			}
			// The first line of the message overwrites the label; every following line appends to
			// it.
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(myName, "使用了抓！" + '\n');
			// Reflect takes priority over the hit roll: the attacker always takes the full
			// computed damage on itself, and the defender is not hit.
			if (atRetFlg != 0)
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "的攻击反射，让自己受到了"), dam), "点伤害" + '\n'));
				// A reflected player attack damages data.hp, so the effect is parented to the
				// player's effect anchor at its origin and the synchronous Battle_Dam_Play is
				// used.
				if (user)
				{
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
				else
				{
					// A reflected monster attack damages the monster: the effect is placed at the
					// monster model's local position plus a small offset, without a parent, and
					// the monster damage display runs as a coroutine.
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
			}
			else if (rnd >= 1)
			{
				// Message choice follows the multiplier: above 1 shows the advantage line, below 1
				// the disadvantage line, and exactly 1 shows only the number.
				if (!((double)hosei <= 1.0))
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("属性有利！" + '\n' + "受到了", dam), "点伤害" + '\n'));
				}
				else if (!((double)hosei >= 1.0))
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("属性不利！" + '\n' + "打出了", dam), "点伤害" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(dam, "的伤害" + '\n'));
				}
				// On a hit the defender loses the damage. HP is not clamped here, so it can go
				// below zero until the floor at the end (player) or whatever BattleParam does
				// (monster).
				if (user)
				{
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
			}
			else
			{
				// A roll of 0 is a miss: only the message is written and no HP changes.
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "没有被命中…" + '\n'));
			}
		}
		else if (com == 2)
		{
			// Skill: the equipped code (for example 61) is split into tens (6) and units (1) to
			// index data.MagicName for the displayed name, while the whole code is kept in select
			// to choose the behaviour below.
			if (user)
			{
				myName = data.dragonName;
				enamyName = data.mon_name;
				sam = UnityBuiltins.parseInt(data.equipWaza[(int)setMagic] / 10);
				sam2 = data.equipWaza[(int)setMagic] % 10;
				// Skill base damage subtracts the absolute value of the defender's defence, so a
				// negative defence total still reduces damage instead of raising it.
				dam = data.at + data.addAt - (int)Mathf.Abs(data.mon_df + data.mon_addDf);
				// id is the defender's full element value; the branches below test it against
				// three values ten apart (such as 2, 12, 22), which matches the same last digit
				// for values under 30.
				id = data.mon_Zokusei;
				select = data.equipWaza[(int)setMagic];
			}
			else
			{
				myName = data.mon_name;
				enamyName = data.dragonName;
				sam = UnityBuiltins.parseInt(data.mon_equipWaza[(int)setMagic] / 10);
				sam2 = data.mon_equipWaza[(int)setMagic] % 10;
				dam = data.mon_at + data.mon_addAt - (int)Mathf.Abs(data.df + data.addDf);
				id = data.nowBodyID;
				select = data.mon_equipWaza[(int)setMagic];
			}
			// Unlike the basic attack, the random bonus (0 to dam/10 + 8) is added before dividing
			// by bougyo. Example: base 40 gives a bonus of 0 to 12, so 40 to 52 before the
			// divisor.
			dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 9));
			if (dam <= 0)
			{
				dam = 1;
			}
			// Float division then truncation, so with bougyo 2 a value of 45 becomes 22.
			dam = (int)((float)dam / (float)bougyo);
			// One 0 to 9 roll shared by the status skills below: rnd < 9 succeeds 9 times in 10,
			// rnd < 8 8 in 10, rnd < 7 7 in 10 and rnd < 6 6 in 10.
			rnd = UnityEngine.Random.Range(0, 10);
			// Overwrites the message with the skill-use line and shows the skill name banner,
			// restarting its fade tween from the start each time.
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "使用了"), data.MagicName[sam][sam2]), "！" + '\n');
			objwazaName.SetActive(true);
			((UILabel)objwazaName.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("-", data.MagicName[sam][sam2]), "-");
			ef2 = (TweenAlpha)objwazaName.GetComponent(typeof(TweenAlpha));
			ef2.Reset();
			ef2.Play(true);
			// Skills 0 and 10: damage scaled by wazaMidSP against last digit 2, halved by integer
			// division against digit 1, else scaled by wazaMid. The multipliers are fields of this
			// class whose values are not set here.
			if (select == 0 || select == 10)
			{
				if (id == 2 || id == 12 || id == 22)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 1 || id == 11 || id == 21)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				// The damage is subtracted with no clamp; the effect is placed on the monster
				// model for a player cast and on the player anchor for a monster cast, the same
				// placement rule used by every skill below.
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Fire", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Fire", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 30 || select == 40)
			{
				if (id == 0 || id == 10 || id == 20)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 2 || id == 12 || id == 22)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Water", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Water", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 50)
			{
				if (id == 0 || id == 10 || id == 20)
				{
					dam = (int)((float)dam * wazaHighSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 2 || id == 12 || id == 22)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaHigh);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Water2", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Water2", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 60 || select == 70)
			{
				if (id == 1 || id == 11 || id == 21)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 0 || id == 10 || id == 20)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Wood", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
				}
				else
				{
					data.hp -= dam;
					Battle_Dam_Play(dam);
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Wood", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
			}
			else if (select == 80)
			{
				if (id == 1 || id == 11 || id == 21)
				{
					dam = (int)((float)dam * wazaHighSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 0 || id == 10 || id == 20)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaHigh);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Wood2", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Wood2", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 101)
			{
				if (id == 4 || id == 14 || id == 24)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Hawly", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Hawly", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 150 || select == 160)
			{
				if (user)
				{
					dam = data.at + data.addAt;
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Kamu", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					dam = data.mon_at + data.mon_addAt;
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Kamu", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
				// This line adds no newline, so the next message text (if any) would join it on
				// the same line.
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
			}
			else if (select == 1)
			{
				if (rnd < 9)
				{
					if (id == 2 || id == 12 || id == 22)
					{
						plusMsg = "负了严重的烧伤" + '\n';
						dam = 5;
					}
					else if (id == 1 || id == 11 || id == 21)
					{
						plusMsg = "负了轻微的烧伤" + '\n';
						dam = UnityEngine.Random.Range(1, 2);
					}
					else
					{
						plusMsg = "负了烧伤" + '\n';
						dam = UnityEngine.Random.Range(2, 4);
					}
				}
				else
				{
					// A resisted roll still writes 0 into the target's burn counter, so it also
					// clears a burn that was already running.
					dam = 0;
					plusMsg = "忍住了！" + '\n';
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/FireSparks", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_burnCnt = dam;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/FireSparks", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.burnCnt = dam;
				}
			}
			else if (select == 11)
			{
				// Skill 11 uses its own roll, succeeding only when it is 9, one time in 10. It
				// sets the target's attack seal to 3, which blocks commands 1, 4 and 5 at the
				// checks above.
				if (UnityEngine.Random.Range(0, 10) >= 9)
				{
					if (user)
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/VolcanoVoice", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						data.mon_atImp = 3;
						// The sound cue depends on who benefits: the rising clip when the player's
						// skill lands, the falling clip when the monster's does; the same pattern
						// is used by skills 52 and 62.
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					else
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/VolcanoVoice", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						data.atImp = 3;
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "的攻击被封住了" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("可是没能封印 ", enamyName), "点攻击" + '\n'));
				}
			}
			else if (select == 20)
			{
				if (id == 2 || id == 12 || id == 22)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 1 || id == 11 || id == 21)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Lava", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Breath_Lava", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				// The follow-up burn is only tried while both sides still have HP and data.setCom
				// is not 6, so a finishing blow adds no status message.
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					// Uses the shared 0 to 9 roll, 8 in 10 to burn, with the same count rules as
					// skill 1: 5, 1, or 2 to 3 by the target's element digit.
					if (rnd < 8)
					{
						if (id == 2 || id == 12 || id == 22)
						{
							plusMsg = "负了严重的烧伤" + '\n';
							dam = 5;
						}
						else if (id == 1 || id == 11 || id == 21)
						{
							plusMsg = "负了轻微的烧伤" + '\n';
							dam = UnityEngine.Random.Range(1, 2);
						}
						else
						{
							plusMsg = "负了烧伤" + '\n';
							dam = UnityEngine.Random.Range(2, 4);
						}
					}
					else
					{
						dam = 0;
						plusMsg = "忍住了！" + '\n';
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
					if (user)
					{
						data.mon_burnCnt = dam;
					}
					else
					{
						data.burnCnt = dam;
					}
				}
			}
			else if (select == 21)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/At_Up", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					dam = UnityEngine.Random.Range(6, 12);
					data.addAt += dam;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/At_Up", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					dam = UnityEngine.Random.Range(6, 12);
					data.mon_addAt += dam;
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "的攻击力提升了"), dam), "点" + '\n'));
			}
			else if (select == 31)
			{
				if (rnd < 8)
				{
					if (id == 0 || id == 10 || id == 20)
					{
						plusMsg = "被诱入了沉沉梦境" + '\n';
						dam = 5;
					}
					else if (id == 2 || id == 12 || id == 22)
					{
						plusMsg = "被诱入了浅浅梦境" + '\n';
						dam = UnityEngine.Random.Range(1, 2);
					}
					else
					{
						plusMsg = "被诱入了梦境" + '\n';
						dam = UnityEngine.Random.Range(2, 4);
					}
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/A5_01008", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				}
				else
				{
					// A resisted sleep writes 0, clearing any sleep the target already had.
					dam = 0;
					plusMsg = "忍住了！" + '\n';
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/sleep", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_sleepCnt = dam;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/sleep", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.sleepCnt = dam;
				}
			}
			else if (select == 51)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Icewall", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					dam = UnityEngine.Random.Range(5, 10);
					data.addDf += dam;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Icewall", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					dam = UnityEngine.Random.Range(5, 10);
					data.mon_addDf += dam;
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "的防御提升了"), dam), "点" + '\n'));
			}
			else if (select == 61)
			{
				if (UnityEngine.Random.Range(0, 10) <= 8)
				{
					if (user)
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/tuta", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						// Example: defence 30 with no buff gives 10 + 0 to 5, so addDf drops by 10
						// to 15. A negative total defence could make this negative, so it is
						// clamped to 0 to prevent the debuff from raising defence.
						dam = (data.mon_df + data.mon_addDf) / 3 + UnityEngine.Random.Range(0, 6);
						if (dam < 0)
						{
							dam = 0;
						}
						data.mon_addDf -= dam;
					}
					else
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/tuta", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						dam = (data.df + data.addDf) / 3 + UnityEngine.Random.Range(0, 6);
						if (dam < 0)
						{
							dam = 0;
						}
						data.addDf -= dam;
					}
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "的防守降低了"), dam), "点" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("可是 ", enamyName), "耐住了" + '\n'));
				}
			}
			else if (select == 41)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Rasen", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.atRetFlg = 3;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Rasen", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_atRetFlg = 3;
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(myName, "摆出了反射攻击的体势" + '\n'));
			}
			else if (select == 52)
			{
				if (UnityEngine.Random.Range(0, 5) > 2)
				{
					if (user)
					{
						data.mon_magicImp = 3;
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					else
					{
						data.magicImp = 3;
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "的特技被封印了" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("可是没能封印 ", enamyName), "的特技" + '\n'));
				}
			}
			else if (select == 42)
			{
				if (rnd < 6)
				{
					dam = 3;
					plusMsg = "动弹不得了" + '\n';
				}
				else
				{
					dam = 0;
					plusMsg = "忍住了！" + '\n';
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				if (user)
				{
					data.mon_stanCnt = dam;
				}
				else
				{
					data.stanCnt = dam;
				}
			}
			else if (select == 62)
			{
				if (UnityEngine.Random.Range(0, 5) > 2)
				{
					if (user)
					{
						data.mon_gardImp = 3;
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/up", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					else
					{
						data.gardImp = 3;
						SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
						StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "的防御被封印了" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("可是没能封印 ", enamyName), "的防御" + '\n'));
				}
			}
			else if (select == 71)
			{
				if (id == 1 || id == 11 || id == 21)
				{
					dam = (int)((float)dam * wazaLowSP);
					plusMsg = "效果拔群！！ ";
				}
				else if (id == 0 || id == 10 || id == 20)
				{
					dam /= 2;
					plusMsg = "效果不佳！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaLow);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Ryugarami", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Ryugarami", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					if (rnd < 7)
					{
						dam = 3;
						plusMsg = "动弹不得了" + '\n';
					}
					else
					{
						dam = 0;
						plusMsg = "忍住了！" + '\n';
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
					if (user)
					{
						data.mon_stanCnt = dam;
					}
					else
					{
						data.stanCnt = dam;
					}
				}
			}
			else if (select == 81)
			{
				if (rnd < 7)
				{
					if (user)
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonVoice", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						dam = data.mon_hp / 2;
						data.mon_hp -= dam;
						StartCoroutine(Battle_Dam_Mon_Play(dam));
					}
					else
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonVoice", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						dam = data.hp / 2;
						data.hp -= dam;
						Battle_Dam_Play(dam);
					}
					plusMsg = "的HP只剩下一半了" + '\n';
				}
				else
				{
					dam = 0;
					plusMsg = "忍住了！" + '\n';
				}
				// The half-HP or resisted message is only added while both sides are alive and
				// setCom is not 6, though the HP loss has already been applied.
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				}
			}
			else if (select == 91)
			{
				if (user)
				{
					data.atImp = 0;
					data.gardImp = 0;
					data.magicImp = 0;
					data.burnCnt = 0;
					data.sleepCnt = 0;
					data.stanCnt = 0;
					data.illusionCnt = 0;
					data.poisonCnt = 0;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonLight", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				else
				{
					data.mon_atImp = 0;
					data.mon_gardImp = 0;
					data.mon_magicImp = 0;
					data.mon_burnCnt = 0;
					data.mon_sleepCnt = 0;
					data.mon_stanCnt = 0;
					data.mon_illusionCnt = 0;
					data.mon_poisonCnt = 0;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonLight", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/kaifuku", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(myName, "的异常状态恢复了" + '\n'));
			}
			else if (select == 90)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/HealWind", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hpCnt = 3;
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/kaifuku", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/HealWind", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hpCnt = 3;
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/kaifuku", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(myName, "的治愈能力提高了" + '\n'));
			}
			else if (select == 110)
			{
				if (user)
				{
					data.mon_addAt = 0;
					data.mon_addHpMax = 0;
					data.mon_addSpeed = 0;
					data.mon_addDf = 0;
					data.mon_hpCnt = 0;
					data.mon_jumpCnt = 0;
					data.mon_atRetFlg = 0;
					if (data.mon_hpMax + data.mon_addHpMax < data.mon_hp)
					{
						data.mon_hp = data.mon_hpMax;
					}
				}
				else
				{
					data.addAt = 0;
					data.addHpMax = 0;
					data.addSpeed = 0;
					data.addDf = 0;
					data.hpCnt = 0;
					data.jumpCnt = 0;
					data.atRetFlg = 0;
					if (data.hpMax + data.addHpMax < data.hp)
					{
						data.hp = data.hpMax;
					}
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "的特殊效果被打消了" + '\n'));
				// After the strip the same skill deals damage, boosted against last digit 4, using
				// the damage value computed before the branch.
				if (id == 4 || id == 14 || id == 24)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Gensyo", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Gensyo", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else if (select == 111)
			{
				if (user)
				{
					dam = (data.speed + data.addSpeed) * 2;
					data.hp += dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal2", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					if (data.hpMax + data.addHpMax < data.hp)
					{
						data.hp = data.hpMax + data.addHpMax;
					}
					Battle_kaifuku_Play(dam);
				}
				else
				{
					dam = (data.mon_speed + data.mon_addSpeed) * 2;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal2", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp += dam;
					if (data.mon_hpMax + data.mon_addHpMax < data.mon_hp)
					{
						data.mon_hp = data.mon_hpMax + data.mon_addHpMax;
					}
					Battle_kaifuku_Mon_Play(dam);
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "的HP回复了"), dam), "点 "));
			}
			else if (select == 120 || select == 130)
			{
				if (id == 3 || id == 13 || id == 23)
				{
					dam = (int)((float)dam * wazaLowSP);
					plusMsg = "效果拔群！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaLow);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/PoisonFang", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/PoisonFang", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					// A target with last digit 3 is always poisoned with count 5, the same digit
					// that took boosted damage; any other target is poisoned with 3 on an 8-in-10
					// roll and otherwise gets 0, clearing existing poison.
					if (id == 3 || id == 13 || id == 23)
					{
						dam = 5;
						plusMsg = "中毒了" + '\n';
					}
					else if (rnd < 8)
					{
						dam = 3;
						plusMsg = "中毒了" + '\n';
					}
					else
					{
						dam = 0;
						plusMsg = "耐住了毒！" + '\n';
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
					if (user)
					{
						data.mon_poisonCnt = dam;
					}
					else
					{
						data.poisonCnt = dam;
					}
				}
			}
			else if (select == 140)
			{
				if (id == 3 || id == 13 || id == 23)
				{
					dam = (int)((float)dam * wazaMidSP);
					plusMsg = "效果拔群！！ ";
				}
				else
				{
					dam = (int)((float)dam * wazaMid);
					plusMsg = string.Empty;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(plusMsg, enamyName), "受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/PoisonFog", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/PoisonFog", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					if (id == 3 || id == 13 || id == 23)
					{
						dam = 5;
						plusMsg = "中毒了" + '\n';
					}
					else if (rnd < 8)
					{
						dam = 4;
						plusMsg = "中毒了" + '\n';
					}
					else
					{
						dam = 0;
						plusMsg = "耐住了毒！" + '\n';
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
					if (user)
					{
						data.mon_poisonCnt = dam;
					}
					else
					{
						data.poisonCnt = dam;
					}
				}
			}
			else if (select == 121)
			{
				if (rnd < 8)
				{
					dam = 5;
					plusMsg = "被黑暗包裹了" + '\n';
				}
				else
				{
					dam = 0;
					plusMsg = "忍住了！" + '\n';
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/SmokeScreen", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_illusionCnt = dam;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/SmokeScreen", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.illusionCnt = dam;
				}
				SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/down", typeof(AudioClip));
				StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
			}
			else if (select == 131)
			{
				do
				{
					// This roll is replaced a few lines below by the hit roll, so it does not
					// affect the outcome.
					rnd = UnityEngine.Random.Range(0, 10);
					if (user)
					{
						// Hit range uses the same formula and 1 to 64 clamp as the basic attack,
						// with the attacker's illusion counter forcing 1.
						sam = 64 - (data.mon_speed + data.mon_addSpeed - (data.speed + data.addSpeed));
						if (data.illusionCnt != 0)
						{
							sam = 1;
						}
					}
					else
					{
						sam = 64 - (data.speed + data.addSpeed - (data.mon_speed + data.mon_addSpeed));
						if (data.mon_illusionCnt != 0)
						{
							sam = 1;
						}
					}
					if (sam > 64)
					{
						sam = 64;
					}
					if (sam < 1)
					{
						sam = 1;
					}
					rnd = UnityEngine.Random.Range(0, sam + 1);
					// Each pass shrinks the previous damage to a third and adds 0 to 5, so the
					// hits fall off fast. Example: starting at 60 the first hit is 20 to 25, the
					// second about 6 to 13, the third about 2 to 9.
					dam = dam / 3 + UnityEngine.Random.Range(0, UnityBuiltins.parseInt(6));
					if (dam <= 0)
					{
						dam = 1;
					}
					if (rnd >= 1)
					{
						Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
						if (user)
						{
							ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
							ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
							data.mon_hp -= dam;
							// Unlike the other damage branches, this one clamps HP at 0 after each
							// hit so the next pass and BattleEnd see a floored value.
							if (data.mon_hp < 0)
							{
								data.mon_hp = 0;
							}
							StartCoroutine(Battle_Dam_Mon_Play(dam));
						}
						else
						{
							ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Attack", typeof(GameObject)));
							((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
							ef.transform.localPosition = new Vector3(0f, 0f, 0f);
							data.hp -= dam;
							if (data.hp < 0)
							{
								data.hp = 0;
							}
							Battle_Dam_Play(dam);
						}
					}
					else
					{
						Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "没有被命中…" + '\n'));
					}
					// lop starts at 0 and is checked after each hit: after the first and second
					// hits it is 0 and 1, so the loop continues; after the third it is 2, which
					// breaks, giving three hits at most.
					if (lop > 1)
					{
						break;
					}
					// The loop also stops early once BattleEnd reports a result, so no further
					// hits land on a defeated side.
					if (BattleEnd() != 0)
					{
						break;
					}
					lop++;
					yield return new WaitForSeconds(0.2f);
				}
				while (true);
			}
			else if (select == 141)
			{
				if (rnd < 9)
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "吸走了"), dam), "点HP" + '\n'));
					if (user)
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/eat", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						data.mon_hp -= dam;
						// The target's loss is not clamped, while the caster's gain is capped, so
						// the HP moved can exceed what the caster actually keeps.
						data.hp += dam;
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						if (data.hp > data.hpMax + data.addHpMax)
						{
							data.hp = data.hpMax + data.addHpMax;
						}
						StartCoroutine(Battle_Dam_Mon_Play(dam));
						Battle_kaifuku_Play(dam);
					}
					else
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/eat", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						data.hp -= dam;
						data.mon_hp += dam;
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						if (data.mon_hp > data.mon_hpMax + data.mon_addHpMax)
						{
							data.mon_hp = data.mon_hpMax + data.mon_addHpMax;
						}
						Battle_Dam_Play(dam);
						Battle_kaifuku_Mon_Play(dam);
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "的HP回复了"), dam), "点 "));
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/kaifuku", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "忍住了！" + '\n'));
				}
			}
			else if (select == 100)
			{
				if (rnd < 9)
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "吸走了"), dam), "点HP" + '\n'));
					if (user)
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/nikukyu", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						data.mon_hp -= dam;
						data.hp += dam;
						if (data.hp > data.hpMax + data.addHpMax)
						{
							data.hp = data.hpMax + data.addHpMax;
						}
						StartCoroutine(Battle_Dam_Mon_Play(dam));
						Battle_kaifuku_Play(dam);
					}
					else
					{
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/nikukyu", typeof(GameObject)));
						((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
						ef.transform.localPosition = new Vector3(0f, 0f, 0f);
						ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
						ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
						data.hp -= dam;
						data.mon_hp += dam;
						if (data.mon_hp > data.mon_hpMax + data.mon_addHpMax)
						{
							data.mon_hp = data.mon_hpMax + data.mon_addHpMax;
						}
						Battle_Dam_Play(dam);
						Battle_kaifuku_Mon_Play(dam);
					}
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(myName, "的HP回复了"), dam), "点 "));
					SoundEffect = (AudioClip)UnityEngine.Resources.Load("Sound/kaifuku", typeof(AudioClip));
					StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1f, false, true));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "忍住了！" + '\n'));
				}
			}
			else if (select == 151)
			{
				if (user)
				{
					dam = data.speed + data.addSpeed - (int)Mathf.Abs(data.mon_df + data.mon_addDf);
					if (dam <= 0)
					{
						dam = 1;
					}
					dam = (int)((float)dam * wazaLow);
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/tail", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					dam = data.mon_speed + data.mon_addSpeed - (int)Mathf.Abs(data.df + data.addDf);
					if (dam <= 0)
					{
						dam = 1;
					}
					dam = (int)((float)dam * wazaLow);
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/tail", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
			}
			else if (select == 161 || select == 170)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/RyuHisyou", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.jumpCnt = 2;
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/RyuHisyou", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_jumpCnt = 2;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(myName, "飞上了高空" + '\n'));
			}
			else if (select == 171)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Ryuseigun", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					dam = data.speed + data.addSpeed;
					if (dam <= 0)
					{
						dam = 1;
					}
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Ryuseigun", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					dam = data.mon_speed + data.mon_addSpeed;
					if (dam <= 0)
					{
						dam = 1;
					}
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
			}
			else if (select == 190)
			{
				if (user)
				{
					dam = data.at + data.addAt;
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/EndofEyes", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					dam = data.mon_at + data.mon_addAt;
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/EndofEyes", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
			}
			else if (select == 191)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonVoice", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					dam = data.mon_hp / 2;
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/DragonVoice", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					dam = data.hp / 2;
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				plusMsg = "的HP只剩下一半了" + '\n';
				if (data.hp > 0 && data.mon_hp > 0 && data.setCom != 6)
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, plusMsg));
				}
			}
			else if (select == 200)
			{
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					dam = data.speed + data.addSpeed;
					if (dam <= 0)
					{
						dam = 1;
					}
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					dam = data.mon_speed + data.mon_addSpeed;
					if (dam <= 0)
					{
						dam = 1;
					}
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "点伤害"));
			}
		}
		else if (com == 3)
		{
			objwazaName.SetActive(true);
			((UILabel)objwazaName.GetComponent(typeof(UILabel))).text = "-防御-";
			ef2 = (TweenAlpha)objwazaName.GetComponent(typeof(TweenAlpha));
			ef2.Reset();
			ef2.Play(true);
			if (user)
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.dragonName, "在防御！" + '\n');
				// Example: speed 30 gives 20, and the player's bonus is 0 to dam/10 + 3, so 20 to
				// 25.
				dam = (int)((float)(data.speed + data.addSpeed) / 1.5f);
				dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 4));
				data.hp += dam;
				if (data.hpMax + data.addHpMax < data.hp)
				{
					data.hp = data.hpMax + data.addHpMax;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(data.dragonName, "回复了"), dam), "点" + '\n'));
				ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
				((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
				ef.transform.localPosition = new Vector3(0f, 0f, 0f);
				Battle_kaifuku_Play(dam);
			}
			else
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(data.mon_name, "在防御！" + '\n');
				// The monster's bonus range is wider, 0 to dam/10 + 8; with speed 30 it heals 20
				// to 30.
				dam = (int)((float)(data.mon_speed + data.mon_addSpeed) / 1.5f);
				dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 9));
				data.mon_hp += dam;
				if (data.mon_hpMax + data.mon_addHpMax < data.mon_hp)
				{
					data.mon_hp = data.mon_hpMax + data.mon_addHpMax;
				}
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(data.mon_name, "回复了"), dam), "点" + '\n'));
				ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/Heal", typeof(GameObject)));
				ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
				Battle_kaifuku_Mon_Play(dam);
			}
		}
		else if (com == 4)
		{
			if (user)
			{
				myName = data.dragonName;
				enamyName = data.mon_name;
				dam = data.at + data.addAt - (data.mon_df + data.mon_addDf);
				i = 64 - (data.mon_speed + data.mon_addSpeed - (data.speed + data.addSpeed));
				if (data.illusionCnt != 0)
				{
					i = 1;
				}
				atRetFlg = data.mon_atRetFlg;
				hosei = 1f;
				enID = (byte)(data.mon_Zokusei % 10);
				myID = (byte)(data.nowBodyID % 10);
				if (myID == 0 && enID == 2)
				{
					hosei = 1.2f;
				}
				if (myID == 2 && enID == 1)
				{
					hosei = 1.2f;
				}
				if (myID == 1 && enID == 0)
				{
					hosei = 1.2f;
				}
				if (myID == 0 && enID == 1)
				{
					hosei = 0.9f;
				}
				if (myID == 2 && enID == 0)
				{
					hosei = 0.9f;
				}
				if (myID == 1 && enID == 2)
				{
					hosei = 0.9f;
				}
			}
			else
			{
				myName = data.mon_name;
				enamyName = data.dragonName;
				dam = data.mon_at + data.mon_addAt - (data.df + data.addDf);
				i = 64 - (data.speed + data.addSpeed - (data.mon_speed + data.mon_addSpeed));
				if (data.mon_illusionCnt != 0)
				{
					i = 1;
				}
				atRetFlg = data.atRetFlg;
				hosei = 1f;
				enID = (byte)(data.nowBodyID % 10);
				myID = (byte)(data.mon_Zokusei % 10);
				if (myID == 0 && enID == 2)
				{
					hosei = 1.2f;
				}
				if (myID == 2 && enID == 1)
				{
					hosei = 1.2f;
				}
				if (myID == 1 && enID == 0)
				{
					hosei = 1.2f;
				}
				if (myID == 0 && enID == 1)
				{
					hosei = 0.9f;
				}
				if (myID == 2 && enID == 0)
				{
					hosei = 0.9f;
				}
				if (myID == 1 && enID == 2)
				{
					hosei = 0.9f;
				}
			}
			if (i > 64)
			{
				i = 64;
			}
			if (i < 1)
			{
				i = 1;
			}
			rnd = UnityEngine.Random.Range(0, i + 1);
			// The bonus (0 to dam/10 + 8) is added first, then the value is integer-divided by
			// bougyo, multiplied by the element factor and divided by 3. Example: base 30 gives 30
			// to 41, and with factor 1.2 that becomes 12 to 16.
			dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 9));
			dam = (int)((float)(dam / bougyo) * hosei / 3f);
			// The floor of 1 is applied after the division, so even a heavily reduced weak attack
			// deals at least 1 on a hit.
			if (dam <= 0)
			{
				dam = 1;
			}
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(myName, "状态不好…" + '\n');
			// Reflect and the hit roll behave exactly as in the basic attack, only with the
			// smaller damage value and a smaller effect prefab.
			if (atRetFlg != 0)
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "的攻击反射，让自己受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackMin", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
				else
				{
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackMin", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
			}
			else if (rnd >= 1)
			{
				if (!((double)hosei <= 1.0))
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("属性有利！" + '\n' + "受到了", dam), "点伤害" + '\n'));
				}
				else if (!((double)hosei >= 1.0))
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition("属性不利！" + '\n' + "打出了", dam), "点伤害" + '\n'));
				}
				else
				{
					Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(dam, "点伤害" + '\n'));
				}
				if (user)
				{
					data.mon_hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackMin", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					data.hp -= dam;
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackMin", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					Battle_Dam_Play(dam);
				}
			}
			else
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "没有被命中…" + '\n'));
			}
		}
		else if (com == 5)
		{
			objwazaName.SetActive(true);
			((UILabel)objwazaName.GetComponent(typeof(UILabel))).text = "-最强的一击-";
			ef2 = (TweenAlpha)objwazaName.GetComponent(typeof(TweenAlpha));
			ef2.Reset();
			ef2.Play(true);
			if (user)
			{
				myName = data.dragonName;
				enamyName = data.mon_name;
				// Example: attack 50 and defence 20 give 90 - 20 = 70; the bonus below adds 0 to
				// 15, then bougyo divides.
				dam = (int)((float)(data.at + data.addAt) * 1.8f - (float)(data.mon_df + data.mon_addDf));
				i = 64 - (data.mon_speed + data.mon_addSpeed - (data.speed + data.addSpeed));
				if (data.illusionCnt != 0)
				{
					i = 1;
				}
				atRetFlg = data.mon_atRetFlg;
			}
			else
			{
				myName = data.mon_name;
				enamyName = data.dragonName;
				dam = (int)((float)(data.mon_at + data.mon_addAt) * 1.8f - (float)(data.df + data.addDf));
				i = 64 - (data.speed + data.addSpeed - (data.mon_speed + data.mon_addSpeed));
				if (data.mon_illusionCnt != 0)
				{
					i = 1;
				}
				atRetFlg = data.atRetFlg;
			}
			if (i > 64)
			{
				i = 64;
			}
			if (i < 1)
			{
				i = 1;
			}
			// Same hit roll as the other attacks: a roll of 0 out of 0 to i misses.
			rnd = UnityEngine.Random.Range(0, i + 1);
			dam += UnityEngine.Random.Range(0, UnityBuiltins.parseInt(dam / 10 + 9));
			// The floor of 1 is applied before the bougyo division, so with bougyo 2 a floored
			// value of 1 becomes 0.
			if (dam <= 0)
			{
				dam = 1;
			}
			dam = (int)((float)dam / (float)bougyo);
			Lbl_BattleMsg.text = RuntimeServices.op_Addition(myName, "使用了最强的一击" + '\n');
			// The reflect check again precedes the hit roll and sends the full heavy damage back
			// to the attacker.
			if (atRetFlg != 0)
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "的攻击反射，让自己受到了"), dam), "点伤害" + '\n'));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
			}
			else if (rnd >= 1)
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(enamyName, "受到了"), dam), "的伤害"));
				if (user)
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					ef.transform.localPosition = ((Component)(object)insSubDragon.GetComponent(typeof(Transform))).transform.localPosition + new Vector3(0f, 0.3f, -0.3f);
					data.mon_hp -= dam;
					StartCoroutine(Battle_Dam_Mon_Play(dam));
				}
				else
				{
					ef = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Effect/AttackSP", typeof(GameObject)));
					((Transform)ef.GetComponent(typeof(Transform))).parent = objMyEffectPosition.transform;
					ef.transform.localPosition = new Vector3(0f, 0f, 0f);
					data.hp -= dam;
					Battle_Dam_Play(dam);
				}
			}
			else
			{
				Lbl_BattleMsg.text = RuntimeServices.op_Addition(Lbl_BattleMsg.text, RuntimeServices.op_Addition(enamyName, "没有被命中…" + '\n'));
			}
		}
		// Only the player's HP is floored at zero here; the monster's HP is left as computed
		// before BattleParam runs.
		if (data.hp < 0)
		{
			data.hp = 0;
		}
		// Called after every command that got past the blocking checks, including the multi-hit
		// skill once its loop ends.
		BattleParam();
	}
}
