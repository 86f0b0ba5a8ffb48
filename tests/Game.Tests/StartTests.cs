/*
 * Launches fresh GameHost instances, sometimes after Quit and edits to PlayerPrefs, to check the
 * home screen on start, the first pickup and its story message, droppings made while away, times
 * in an unexpected format, golden droppings, and the input lock before the start delay ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests : TestScene
	{

		[Fact]
		public void LaunchOnAnEmptySaveShowsTheHomeScreenWithItsGold()
		{
			var host = new GameHost();
			host.Wait(1);
			Assert.Equal(0, data.storyFlg);
			Assert.Equal(10, data.Gold);
			// An empty save starts with 10 gold and 20 droppings, plain and golden together.
			Assert.Equal(20, Count("unko(Clone)") + Count("unko_Gold(Clone)"));
			Assert.Equal("10", Main.lblGold.text);
			Assert.Equal(0, data.setMode);
		}


		[Fact]
		public void FirstPickupGivesGoldPlaysTheStoryAndTurnsTheHomeButtonsOn()
		{
			var host = new GameHost();
			host.Wait(2.5f);
			// The 2.5 s wait lets the input lock lift; a pickup adds 2 gold (10 to 12), takes one
			// dropping off (20 to 19) and moves the story to step 1.
			host.Do("tap unko(Clone)");
			host.Wait(1);
			Assert.Equal(12, data.Gold);
			Assert.Equal(19, data.unkCnt);
			Assert.Equal(1, data.storyFlg);
			Assert.Contains("捡到第一个便便了", GameMain.msgType.text);
			// While the story message shows, every home button is off.
			Assert.DoesNotContain(Main.objMainButton, b => b.collider.enabled);

			host.Wait(2);
			Assert.False(Typewriter.objMsgSnd);	// the typing sound stops with the line
			host.Do("send NextMsgBtn_Click");
			host.Wait(1);
			Assert.All(Main.objMainButton, b => Assert.True(b.collider.enabled));
			// Advancing the message moves the story to step 2 and turns the buttons on.
			Assert.Equal(2, data.storyFlg);
		}

		[Fact]
		public void RestartKeepsGoldAndDroppingsAndAddsThoseMadeWhileAway()
		{
			var host = new GameHost();
			host.Wait(2.5f);
			host.Do("tap unko(Clone)");
			host.Wait(2.5f);
			host.Quit();
			PlayerPrefs.SetInt("UnkCnt", 10);
			// 950 s away at 300 s per dropping gives 3 whole intervals.
			PlayerPrefs.SetString("UnkTime", System.DateTime.Now.AddSeconds(-950).ToString());
			PlayerPrefs.Save();

			new GameHost().Wait(0.5f);
			Assert.Equal(12, data.Gold);
			// 950 s away at 300 s each: Start adds 3, and the first Home_UnkoMake adds them again,
			// as Start leaves unkTime as it was.
			Assert.Equal(16, data.unkCnt);
			Assert.Equal(16, Count("unko(Clone)") + Count("unko_Gold(Clone)"));
		}

		[Fact]
		public void TimesSavedUnderAnotherDateFormatDoNotStopTheStart()
		{
			new GameHost().Quit();
			// A time string in another format must not stop loading: gold still shows and a pickup
			// still pays.
			PlayerPrefs.SetString("UnkTime", "2026/12/31 下午 11:59:59");
			PlayerPrefs.SetString("TripTime", "2026/12/31 下午 11:59:59");
			PlayerPrefs.Save();

			var host = new GameHost();
			host.Wait(2.5f);
			Assert.Equal("10", Main.lblGold.text);
			host.Do("tap unko(Clone)");
			Assert.Equal(12, data.Gold);
		}

		[Fact]
		public void PickingUpAGoldenDroppingGivesFortyGold()
		{
			new GameHost().Quit();
			PlayerPrefs.SetInt("UnkGoldCnt", 1);
			PlayerPrefs.Save();

			var host = new GameHost();
			host.Wait(2.5f);
			Assert.Equal(1, Count("unko_Gold(Clone)"));
			host.Do("tap unko_Gold(Clone)");
			// A golden dropping adds 40 gold, 10 to 50.
			Assert.Equal(50, data.Gold);
			Assert.Equal(0, data.unkGoldCnt);
			Assert.Equal(19, data.unkCnt);
			Assert.Equal(0, Count("unko_Gold(Clone)"));
		}

		[Fact]
		public void APickupWhileInputIsLockedGivesNothing()
		{
			var host = new GameHost();
			// Tapped with no wait, during the start lock, so no gold is paid and the story does
			// not move.
			host.Do("tap unko(Clone)");
			Assert.True(GameMain.rockFlg);
			Assert.Equal(10, data.Gold);
			Assert.Equal(0, data.storyFlg);
		}
	}
}
