/*
 * Checks the home screen's jobs on a saved game past the tutorial. Home writes the save keys, sets
 * TripTime to now less the time away and UnkTime to now, then starts a host and waits 3 s for the
 * start-up talk. Tests then press buttons through "send", tap objects, type into fields or press
 * keys. They check data, labels, windows, PlayerPrefs, files under SaveDir and the Log. TapOn is
 * true while the controller's TapUnko is enabled; open windows turn it off and closing them must
 * turn it back on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The home screen's jobs (dragon, time away, achievements, help and names, sound, sharing, save slots, new game, quit).</summary>
	public class HomeScreenTests : TestScene
	{
		static bool TapOn { get { return GameHost.Controller.GetComponent<TapUnko>().enabled; } }

		/// <summary>A saved game on the home screen (past the tutorial), last played `away` ago, with the given keys.</summary>
		static GameHost Home(TimeSpan away, params (string key, int value)[] keys)
		{
			// The caller's keys are written after the defaults, so a passed ("StoryFlg", 50)
			// replaces the default 10.
			foreach (var (k, v) in new[] { ("StoryFlg", 10), ("HpMax", 50), ("LoveFlg", 1) }.Concat(keys)) PlayerPrefs.SetInt(k, v);
			PlayerPrefs.SetString("TripTime", DateTime.Now.Subtract(away).ToString());
			PlayerPrefs.SetString("UnkTime", DateTime.Now.ToString());
			PlayerPrefs.Save();
			var host = new GameHost();
			host.Wait(3);
			return host;
		}
		static GameHost Home(params (string key, int value)[] keys) { return Home(TimeSpan.Zero, keys); }

		[Fact]
		public void PettingTheDragonCountsTapsAndShowsAHeartAndDraggingSpinsIt()
		{
			var host = Home(("TapCnt", 5));
			// Over these two taps the count rises by one, from 5 to 6, and one heart appears.
			host.Do("tap hibu");
			host.Do("tap Unkoryu");
			Assert.Equal(6, data.tapCnt);
			Assert.Equal(1, Count("hart(Clone)"));

			// Dragging turns the background. Once it has settled after 5 s, the next second moves
			// it by under 0.1 degree.
			host.Do("drag 100");
			float turned = GameMain.FrameBackground.localEulerAngles.y;
			Assert.NotEqual(0, turned);
			host.Wait(5);
			float settled = GameMain.FrameBackground.localEulerAngles.y;
			host.Wait(1);
			Assert.InRange(GameMain.FrameBackground.localEulerAngles.y - settled, -0.1f, 0.1f);

			// While the help window is open, taps are not counted and the count stays 6.
			host.Do("send HelpWindowOpen");
			host.Do("tap hibu");
			Assert.Equal(6, data.tapCnt);
		}

		[Fact]
		public void TimeAwayGivesFriendshipAndItsTalkThenTheHomeButtonsComeBack()
		{
			// Twenty minutes away with friendship 10 gives +5, so 15.
			var host = Home(TimeSpan.FromMinutes(20), ("Love", 10));
			Assert.Equal(15, data.love);
			Assert.Equal("友好度提升 5 点！", Main.LblMainInfo.text);
			Assert.InRange(GameMain.systemTextFlg, 10080, 10082);
			host.Do("send NextMsgBtn_Click");
			host.Wait(2);
			host.Do("send NextMsgBtn_Click");
			host.Wait(2);
			Assert.All(Main.objMainButton, b => Assert.True(b.collider.enabled));

			// Pausing does not grant the time-away reward a second time.
			host.Do("pause");
			Assert.Equal(15, data.love);
		}

		[Theory]
		[InlineData(10, 2 * 24 * 60, 11, "过了好久啊")]
		[InlineData(33, 20, 33, "友好度第1级")]
		[InlineData(10, 5, 10, null)]
		public void TheBreakAndTheFriendshipLevelPickTheRewardAndTheTalk(int love, int minutes, int loveAfter, string talk)
		{
			var host = Home(TimeSpan.FromMinutes(minutes), ("StoryFlg", 50), ("Love", love), ("Hp", 3));
			Assert.Equal(loveAfter, data.love);
			// The five-minute row gets no reward: the info label stays empty and the test ends
			// here.
			if (talk == null) { Assert.Equal("", Main.LblMainInfo.text); return; }
			Assert.Contains(talk, GameMain.msgType.text);
			host.Do("send NextMsgBtn_Click");
			host.Wait(2);
			// Hp goes back to HpMax 50 only after more than 1440 minutes away; otherwise it stays
			// at 3. loveFlg becomes 2 once friendship is at least 33.
			Assert.Equal(minutes > 1440 ? 50 : 3, data.hp);
			Assert.Equal(love >= 33 ? 2 : 1, data.loveFlg);
		}

		[Fact]
		public void TheAchievementsWindowShowsEarnedIconsAndEachEntryAndItsCancelGivesTapsBack()
		{
			var host = Home(("TapCnt", 100), ("Gold", 1200), ("UnkCnt", 3));
			host.Do("send AchievementWindowOpen");
			Assert.False(TapOn);
			// 0x840 has bits 6 and 11 set, matching the two earned icons at indexes 5 and 10.
			// Unearned icons, such as index 0, have an empty sprite name.
			Assert.Equal(0x840, data.turnPoint);
			Assert.Equal("AcvIcon7", Main.iconAchievement[5].spriteName);
			Assert.Equal("AcvIcon12", Main.iconAchievement[10].spriteName);
			Assert.Equal("", Main.iconAchievement[0].spriteName);

			// An earned entry shows its title and icon. An unearned one shows a row of question
			// marks and AcvIcon1.
			host.Do("send Achievement7");
			Assert.True(Main.objAchievementSubWindow.activeSelf);
			Assert.Equal("按摩店", Main.LblAchievementTitle.text);
			Assert.Equal("AcvIcon7", Main.iconAchievementMain.spriteName);
			host.Do("send Achievement2");
			Assert.Equal("？？？？？", Main.LblAchievementTitle.text);
			Assert.Equal("AcvIcon1", Main.iconAchievementMain.spriteName);
			host.Do("send AchievementSubWindowCancel");
			Assert.True(Main.objAchievementWindow.activeSelf);
			host.Do("send AchievementWindowCancel");
			Assert.False(Main.objAchievementWindow.activeSelf);
			// With both windows closed, taps work again, so a dropping adds 2 gold: 1200 becomes
			// 1202.
			host.Do("tap unko(Clone)");
			Assert.Equal(1202, data.Gold);
		}

		[Fact]
		public void TheHelpWindowRenamesThePlayerAndTheDragonAndItsLinksOpen()
		{
			var host = Home();
			host.Do("send HelpWindowOpen");
			Assert.Equal(data.yourName, Main.lblReNamePlayer.text);
			host.Do("type lblReNamePlayer Ken");
			host.Do("send YourNameChange_Click");
			host.Do("type lblReNameDragon Pochi");
			host.Do("send DragonNameChange_Click");
			Assert.Equal(("Ken", "Pochi"), (data.yourName, data.dragonName));
			// Cancelling the window still keeps the dragon name typed before it.
			host.Do("type lblReNameDragon Tama");
			host.Do("send HelpWindowCancel");
			Assert.Equal("Tama", data.dragonName);
			Assert.True(TapOn);

			host.Do("send Help_Doc_Click");
			host.Do("send Product_Creater1_Click");
			Assert.Contains("OpenURL http://www.studio-home.example/game/help.htm", Log.ToString());
			Assert.Contains("OpenURL http://www.creator-one.example/", Log.ToString());
		}

		[Fact]
		public async System.Threading.Tasks.Task ANameOrWordHoldingItsOwnPlaceholderIsShownOnce()
		{
			var host = Home();
			data.yourName = "youko";
			data.word = "password";
			data.dragonName = "dragonNameless";
			GameMain.setText = new[] { "you, word, dragonName", "[close]" };
			// Resetting the counter and both wait flags lets the message display start at the
			// first line of setText.
			Main.messageCount = 0;
			Main.iventWait = Main.storyStopflg = false;
			await System.Threading.Tasks.Task.Run(() => host.Wait(1)).WaitAsync(TimeSpan.FromSeconds(5));
			Assert.Equal("youko, password, dragonNameless", GameMain.msgType.text);
		}

		[Fact]
		public void TheSoundButtonFlipsTheVolumeAndTheSpeakerIconButNotWhileInputIsLocked()
		{
			PlayerPrefs.SetInt("VolumeFlg", 1);
			var host = Home();
			UISprite speaker = GameObject.Find("icon-Speaker").GetComponent<UISprite>();
			host.Do("send btnSettings_Click");
			// The first press mutes: flag 0, icon ShortIcon01 and listener volume 0. The second
			// press restores all three.
			Assert.Equal((0, "ShortIcon01", 0f), (data.volumeFlg, speaker.spriteName, AudioListener.volume));
			host.Do("send btnSettings_Click");
			Assert.Equal((1, "ShortIcon00", 1f), (data.volumeFlg, speaker.spriteName, AudioListener.volume));

			// With input locked, the press changes nothing.
			GameMain.rockFlg = true;
			host.Do("send btnSettings_Click");
			Assert.Equal(1, data.volumeFlg);
		}

		[Fact]
		public void SharingOpensTheTweetPageOrTheShareSheetWithAScreenshot()
		{
			var host = Home(("Love", 150), ("TapCnt", 42));
			host.Do("send btnTwitter");
			Assert.Contains("OpenURL http://twitter.com/share?url=http://www.studio.example/kazauta/&text=" + WWW.EscapeURL("友好度150　　舒适的抚摸:42回！"), Log.ToString());
			host.Do("send btnTwitter2");
			Assert.Contains("[SocialConnector] Share 友好度150", Log.ToString());
			// The share sheet path writes its screenshot to graphics.png under SaveDir and gives
			// taps back.
			Assert.True(File.Exists(Path.Combine(SaveDir, "graphics.png")));
			Assert.True(TapOn);
		}

		[Fact]
		public void ASlotSavedAndLoadedBackHoldsItsGameAndAnEmptySlotOffersANewGame()
		{
			var host = Home(("Gold", 100));
			host.Do("send HelpWindowOpen");
			host.Do("send SaveDataControl_Click");
			// Slot 0 is marked as in play. Loading empty slot 1 opens the missing-data window, and
			// DataElase starts a new game there with Gold 10 at story step 0.
			Assert.Equal("[ffff00]游戏中[-]", Main.Lbl_Save[0].text);
			host.Do("send LoadData1_Click");
			Assert.True(Main.objDataLoadmissWindow.activeSelf);
			host.Do("send DataElase_Click");
			host.Wait(2);
			Assert.Equal((1, 10, 0), (data.fileNo, data.Gold, data.storyFlg));

			host.Do("send SaveDataControl_Click");
			// Slot 1 is now the one in play, and loading slot 0 brings back its Gold 100 and story
			// step 10.
			Assert.Equal("[ffff00]游戏中[-]", Main.Lbl_Save[1].text);
			host.Do("send LoadData0_Click");
			host.Wait(2);
			Assert.Equal((0, 100, 10), (data.fileNo, data.Gold, data.storyFlg));

			host.Do("send LoadData2_Click");
			// Cancelling on empty slot 2 keeps slot 0 loaded.
			host.Do("send DataElaseChancel_Click");
			host.Wait(2);
			Assert.Equal((0, 100), (data.fileNo, data.Gold));
		}

		[Fact]
		public void ASlotFoundInBothPlacesAsksWhichToLoadAndLoadsThatOne()
		{
			string other = Path.Combine(SaveDir, "other");
			Directory.CreateDirectory(other);
			var host = Home(("Gold", 100));
			host.Do("send LoadData1_Click");
			host.Do("send DataElase_Click");
			host.Wait(3);
			data.OtherSaveFile("DragonData1");
			// After this copy, slot 1's file exists both under SaveDir and in the other folder.
			File.Copy(Path.Combine(SaveDir, "DragonData1.dat"), Path.Combine(other, "DragonData1.dat"));
			host.Do("tap unko(Clone)");
			host.Do("send LoadData0_Click");
			host.Wait(2);

			// With the other folder set as the canonical path, loading slot 1 finds two copies and
			// opens the select window. Choosing the second copy opens a second window, whose
			// cancel keeps slot 0.
			host.Do("send SetCanonicalPath " + other);
			host.Do("send LoadData1_Click");
			Assert.True(Main.objDataSelectWindow.activeSelf);
			host.Do("send DataSelect2_Click");
			Assert.True(Main.objDataSelectWindow2.activeSelf);
			host.Do("send DataSelectCancel");
			host.Wait(2);
			Assert.Equal((0, 100), (data.fileNo, data.Gold));

			host.Do("send SetCanonicalPath " + other);
			host.Do("send LoadData1_Click");
			host.Do("send DataSelect1_Click");
			host.Do("send DataSelectOK");
			host.Wait(2);
			// Choosing the first copy and confirming loads slot 1 with Gold 10 and deletes the
			// copy in the other folder.
			Assert.Equal((1, 10), (data.fileNo, data.Gold));
			Assert.False(File.Exists(Path.Combine(other, "DragonData1.dat")));
		}

		[Fact]
		public void NewGameWipesTheSaveAfterAskingAndNotWhileInputIsLocked()
		{
			var host = Home(("Gold", 100));
			host.Do("send GameReStart_Click");
			Assert.True(Main.objReStartWindow.activeSelf);
			host.Do("send GameReStart_Chancel");
			Assert.False(Main.objReStartWindow.activeSelf);
			Assert.True(TapOn);

			// While input is locked, OK does nothing. Once unlocked, it wipes the save to Gold 10
			// at story step 0 with 20 droppings in the scene.
			GameMain.rockFlg = true;
			host.Do("send GameReStart_OK");
			Assert.Equal(100, data.Gold);
			GameMain.rockFlg = false;
			host.Do("send GameReStart_OK");
			host.Wait(2);
			Assert.Equal((10, 0), (data.Gold, data.storyFlg));
			Assert.Equal(20, Count("unko(Clone)") + Count("unko_Gold(Clone)"));
		}

		[Fact]
		public void EscapeAsksToQuitAndQuittingSavesTheGame()
		{
			var host = Home(("Gold", 100), ("UnkCnt", 3));
			// Escape opens the quit window and turns taps off. Cancelling turns them back on, so a
			// dropping tap raises Gold from 100 to 102.
			host.Do("key Escape");
			Assert.True(Main.objAppEndWindow.activeSelf);
			Assert.False(TapOn);
			host.Do("send AppEndCancel");
			Assert.False(Main.objAppEndWindow.activeSelf);
			host.Do("tap unko(Clone)");
			Assert.Equal(102, data.Gold);

			host.Do("key Escape");
			host.Do("send AppEndOK");
			host.Wait(2);
			// Quitting ends the host and has already saved Gold 102 to PlayerPrefs.
			Assert.True(host.Done);
			Assert.Equal(102, PlayerPrefs.GetInt("Gold"));
		}
	}
}
