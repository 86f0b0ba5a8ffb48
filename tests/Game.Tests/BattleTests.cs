/*
 * Plays battles end to end through the host. AtPlace builds a save at story step 2 with the chosen
 * stats, walks the map to a place and runs its script up to the choice. Tests then send
 * Res1_Click, play turns with Pick or Fight, and check data plus Main's cameras, labels and
 * windows. setMode is 4 during a battle; afterwards it is 5 back on the map, 0 at home, or 6 after
 * the cave story win. Some tests instead set data fields directly and run Main.Battle_Logic once
 * to check damage ranges.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BattleTests : TestScene
	{

		/// <summary>A save at story step 2 with the dragon's stats; then the place's script up to its choice.</summary>
		static GameHost AtPlace(string mapButton, int at, int df, int speed, int hp, int mode = 0)
		{
			// HpMax is set to the same value as Hp, so the dragon starts at full health.
			var host = Saved(("StoryFlg", 2), ("At", at), ("Df", df), ("Speed", speed), ("Hp", hp), ("HpMax", hp), ("Mode", mode));
			// A null button leaves the host on the home screen, which the fade test uses.
			if (mapButton == null) return host;
			host.Do("send Map_Click");
			host.Wait(1);
			host.Do("send " + mapButton);
			host.Do("send btnMapOK_Click");
			host.Wait(3);
			host.Do("send NextMsgBtn_Click");
			host.Wait(0.5f);
			return host;
		}

		/// <summary>Taps two face-down cards: a pair of the given card value, or (value 0) two that differ.</summary>
		static void Pick(GameHost host, int value)
		{
			int[] c = data.card;
			// A card's collider is still enabled while the card is face down, so only those cards
			// can be picked.
			Func<int, bool> down = i => GameObject.Find("BattleCard" + i).collider.enabled;
			// a is the first face-down card with the wanted value, or any face-down card for value
			// 0. First throws if no such card remains.
			int a = Enumerable.Range(0, c.Length).First(i => down(i) && (value == 0 || c[i] == value));
			// b is searched only after a. It is a card of the same value, or for value 0 a card
			// whose value differs from a's, so the two taps never match.
			int b = Enumerable.Range(a + 1, c.Length - a - 1).First(i => down(i) && (value == 0 ? c[i] != c[a] : c[i] == value));
			host.Do("tap BattleCard" + a);
			host.Do("tap BattleCard" + b);
		}

		[Fact]
		public void APortBattleWonWithAClawPairCountsTheKillGivesTheDropAndReturnsToTheMap()
		{
			var host = AtPlace("btnMap3_Click", 200, 100, 100, 500);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			Assert.Equal(4, data.setMode);
			Assert.Equal(106, data.mon_ID);
			Assert.Equal("港口的强盗龙", data.mon_name);
			Assert.True(Main.objBattleCamera.activeSelf);
			Assert.True(Main.objBattleCard.activeSelf);
			// The item total is taken before the fight, so the drop shows as exactly one more.
			int items = Enumerable.Range(0, data.itemListMax).Sum(i => data.itemKazu[i]);

			Pick(host, 1);
			host.Wait(2);
			Assert.True(data.mon_hp <= 0);
			Assert.Contains("港口的强盗龙被打倒了！", Main.Lbl_BattleMsg.text);
			host.Wait(5);
			Assert.Equal(1, data.killCnt[1]);
			Assert.Equal(items + 1, Enumerable.Range(0, data.itemListMax).Sum(i => data.itemKazu[i]));
			Assert.Equal(5, data.setMode);
			Assert.True(Main.objMapCamera.activeSelf);
			Assert.False(Main.objBattleCamera.activeSelf);
		}

		[Fact]
		public void ALighthouseBattleLostWithMissesShowsTheDefeatMessageAtHome()
		{
			// With attack 1, no defence and 1 hp, missing every pair loses the battle.
			var host = AtPlace("btnMap4_Click", 1, 0, 0, 1);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			Assert.Equal("灯塔的不良龙", data.mon_name);
			Fight(host, 0);
			Assert.Contains("用尽了力气", Main.Lbl_BattleMsg.text);
			host.Wait(8);
			Assert.Equal(0, data.setMode);
			Assert.True(Main.objRootCamera.activeSelf);
			Assert.False(Main.objBattleCamera.activeSelf);
			// After the defeat, the dragon is left at 1 hp.
			Assert.Equal(1, data.hp);
			Assert.Contains("输掉了", GameMain.msgType.text);
		}

		[Fact]
		public void AtZeroHpTheReviveItemIsUsedUpAndTheBattleGoesOnButASurrenderKeepsIt()
		{
			new GameHost().Quit();
			// Slot 0 holds two of item 23, so using one shows as the count falling to 1.
			PlayerPrefs.SetInt("Item0", 23);
			PlayerPrefs.SetInt("ItemKazu0", 2);
			PlayerPrefs.Save();
			var host = AtPlace("btnMap4_Click", 1, 0, 0, 1);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			// Miss turns are played until one copy is used or ten turns pass. setMode still being
			// 4 afterwards shows the battle went on.
			for (int turn = 0; turn < 10 && data.itemKazu[0] == 2; turn++) { Pick(host, 0); host.Wait(4); }
			Assert.Equal(1, data.itemKazu[0]);
			Assert.Equal(4, data.setMode);

			// The surrender button first opens a confirm window. Cancel keeps the battle in mode
			// 4; OK surrenders without touching the item.
			host.Do("send btnCom4_Click");
			Assert.True(Main.objBattleEndWindow.activeSelf);
			host.Do("send BattleEndCancel");
			Assert.False(Main.objBattleEndWindow.activeSelf);
			Assert.Equal(4, data.setMode);
			host.Do("send btnCom4_Click");
			host.Do("send BattleEndOK");
			host.Wait(1);
			Assert.Contains("投降了", Main.Lbl_BattleMsg.text);
			Assert.Equal(1, data.itemKazu[0]);
			host.Wait(7);
			Assert.Equal(0, data.setMode);
			Assert.True(Main.objRootCamera.activeSelf);
		}

		[Fact]
		public void AMagicPairUsesOneOfTheDragonsSkills()
		{
			var host = AtPlace("btnMap3_Click", 5, 100, 100, 500);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			Pick(host, 4);
			host.Wait(1);
			Assert.Equal(2, data.setNumber);
			Assert.Matches("小龙名使用了(咬住|尾巴)！", Main.Lbl_BattleMsg.text);
		}

		[Fact]
		public void ACaveStoryBattleWonMovesTheStoryOnAndReplaysThePlace()
		{
			var host = AtPlace("btnMap8_Click", 200, 100, 100, 500);
			// Speed-up sets Time.timeScale to 10 and speed-down sets it back to 1, here before the
			// battle starts.
			host.Do("send Battle_SpeedUp");
			Assert.Equal(10, Time.timeScale);
			host.Do("send Battle_SpeedDown");
			Assert.Equal(1, Time.timeScale);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			Assert.Equal(4, data.mon_ID);
			Fight(host, 1);
			host.Wait(8);
			Assert.Equal(1, data.killCnt[4]);
			// The story win moves storyFlg from 2 to 3.
			Assert.Equal(3, data.storyFlg);
			Assert.Equal(6, data.setMode);
			Assert.Contains("洞窟深处", GameMain.msgType.text);
		}

		[Fact]
		public void AGameSavedInABattleResumesIt()
		{
			var host = AtPlace("btnMap3_Click", 5, 2, 3, 30);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			// Quitting in mid-battle and starting a new host loads straight back into battle mode
			// 4.
			host.Quit();
			host = new GameHost();
			host.Wait(2.5f);
			Assert.Equal(4, data.setMode);
			Assert.True(Main.objBattleCamera.activeSelf);
			Assert.True(Main.objBattleCard.activeSelf);
			Assert.Equal("港口的强盗龙正在交战！", Main.Lbl_BattleMsg.text);
		}

		[Fact]
		public void AClawDoesAttackLessDefenceTimesTheElementAndAGuardHalvesIt()
		{
			var host = AtPlace("btnMap4_Click", 30, 100, 100, 500);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			data.nowBodyID = 10;	// element 0 against the lighthouse dragon's 2: x1.2
			data.mon_df = 10;
			// Without a guard, (30 - 10) x 1.2 = 24 is the low end, and the range leaves room for
			// a random bonus up to 29. With mon_setWaza 99 the damage is halved, giving 12 and up.
			foreach (int guard in new[] { 0, 99 })
			{
				data.mon_hp = data.mon_hpMax = 1000;
				data.mon_setWaza = guard;
				// Damage is read right after StartCoroutine, which runs the coroutine up to its
				// first yield at once.
				Main.StartCoroutine(Main.Battle_Logic(true, 1, 0));
				int dam = 1000 - data.mon_hp;
				if (guard == 0) Assert.InRange(dam, 24, 29);
				else Assert.InRange(dam, 12, 16);
			}
		}

		[Fact]
		public void AWaterSkillOnAFireDragonIsSuperEffectiveAndDoesMore()
		{
			var host = AtPlace("btnMap4_Click", 1010, 100, 100, 500);
			host.Do("send Res1_Click");
			host.Wait(2.5f);
			// Slot 0 gets skill 30 and the monster gets element 0, the pairing this test calls
			// water on fire.
			data.equipWaza[0] = 30;
			data.mon_df = 10;
			data.mon_setWaza = 0;
			data.mon_Zokusei = 0;
			data.mon_hp = data.mon_hpMax = 10000;
			Main.StartCoroutine(Main.Battle_Logic(true, 2, 0));
			Assert.Contains("效果拔群", Main.Lbl_BattleMsg.text);
			Assert.InRange(10000 - data.mon_hp, 2000, 2218);	// (1010 - 10 + 0..109) x wazaMidSP 2
		}

		[Fact]
		public void AFadeStartedWhileAnOverlayIsStillHeldShowsItsOwn()
		{
			var host = AtPlace(null, 5, 5, 5, 5);
			// Each fade is started, left 1.5 s, then started again while its overlay is still
			// held. Half a second later the overlay must exist with alpha partway, between 0.2 and
			// 0.8.
			foreach (var fade in new Func<float, System.Collections.IEnumerator>[] { Main.FadeIn, Main.WhiteIn })
			{
				Main.StartCoroutine(fade(1));
				host.Wait(1.5f);
				Main.StartCoroutine(fade(1));
				host.Wait(0.5f);
				// UnityEngine.Object converts to bool as true only while the object exists and has
				// not been destroyed.
				Assert.True(Main.efObj);
				Assert.InRange(Main.efObj.renderer.sharedMaterial.color.a, 0.2f, 0.8f);
			}
		}

		/// <summary>Plays turns with the given pair (or misses) until the battle ends.</summary>
		static void Fight(GameHost host, int value)
		{
			// At most 20 turns are played, stopping as soon as setMode leaves 4.
			for (int turn = 0; turn < 20 && data.setMode == 4; turn++)
			{
				Pick(host, value);
				host.Wait(4);
			}
		}
	}
}
