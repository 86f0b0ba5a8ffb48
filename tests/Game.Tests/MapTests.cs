/*
 * Drives the map screens through a GameHost by sending handler names, advancing simulated time,
 * then checking data.setMode, which cameras are active and the label texts. The assertions pair
 * setMode 5 with the map camera, 6 with an event message and 0 with the home camera. Launch writes
 * a save at a chosen story step and mode, so each test starts past the first pickup without
 * playing it.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MapTests : TestScene
	{

		/// <summary>A save past the first pickup (home buttons on) at the given story step and mode.</summary>
		static GameHost Launch(int storyFlg, int mode = 0) { return Saved(("StoryFlg", storyFlg), ("Mode", mode)); }

		[Fact]
		public void TheMapOpensShowsTwoPlacesPlaysThePortThroughAChoiceAndGoesBackHome()
		{
			var host = Launch(2);
			host.Do("send Map_Click");
			host.Wait(1);
			Assert.Equal(5, data.setMode);
			Assert.True(Main.objMapCamera.activeSelf);
			Assert.False(Main.objRootCamera.activeSelf);
			Assert.True(Main.objMap[1].activeSelf);
			Assert.False(Main.objMap[2].activeSelf);	// opens at storyFlg 7

			host.Do("send btnMap2_Click");
			Assert.Equal("邻居家", Main.Lbl_MapTitle.text);
			// Cancel only closes the confirm window, so the next place button can reopen it with
			// its own title.
			host.Do("send btnMapChancel_Click");
			Assert.False(Main.objMapWindow.activeSelf);
			host.Do("send btnMap3_Click");
			Assert.Equal("虎麦港", Main.Lbl_MapTitle.text);
			host.Do("send btnMapOK_Click");
			host.Wait(3);
			Assert.Equal(6, data.setMode);
			Assert.Contains("港口很热闹", GameMain.msgType.text);
			host.Do("send NextMsgBtn_Click");
			host.Wait(0.5f);
			Assert.Contains("回到地图", Main.Lbl_IventRes2.text);
			// This choice returns to the map (mode 5), not home, so the map camera must be active
			// again.
			host.Do("send Res2_Click");
			host.Wait(1.5f);
			Assert.Equal(5, data.setMode);
			Assert.True(Main.objMapCamera.activeSelf);

			host.Do("send btnMapBack_Click");
			host.Wait(1);
			Assert.Equal(0, data.setMode);
			Assert.True(Main.objRootCamera.activeSelf);
			Assert.False(Main.objMapCamera.activeSelf);
			// A full trip out and back leaves the story step at 2.
			Assert.Equal(2, data.storyFlg);
		}

		[Fact]
		public void AtStoryStep371TheMapStaysClosedAndSystemMessage50Shows()
		{
			// At this step Map_Click is refused: the mode stays 0 and a system message is shown
			// instead.
			var host = Launch(371);
			host.Do("send Map_Click");
			host.Wait(1);
			Assert.Equal(0, data.setMode);
			Assert.False(Main.objMapCamera.activeSelf);
			Assert.Equal(10050, GameMain.systemTextFlg);
			Assert.Contains("现在不能出门", GameMain.msgType.text);
		}

		[Fact]
		public void AGameSavedOnTheMapResumesThere()
		{
			// Mode 5 in the save is enough for the map to be restored on launch.
			var host = Launch(2, 5);
			Assert.Equal(5, data.setMode);
			Assert.True(Main.objMapCamera.activeSelf);
			Assert.False(Main.objRootCamera.activeSelf);
		}

		[Fact]
		public void EveryPlacePlaysItsScriptAndTheNeighbourSendsYouHome()
		{
			var host = Launch(2);
			string[] first = { "邻居的阿姨", "港口很热闹", "灯塔下", "诊所的医生", "图书馆里", "风车呼呼", "洞窟深处", "包电的守卫", "船型遗迹", "斗技场里", "天那津大遗迹" };
			for (int place = 0; place <= 10; place++)
			{
				// data.count picks the place directly, as index 0 to 10 into first, without going
				// through the map buttons.
				data.count = place;
				host.Do("send Ivent_Click");
				host.Wait(1);
				Assert.Equal(6, data.setMode);
				Assert.Contains(first[place], GameMain.msgType.text);
				Assert.Equal(2, data.storyFlg);
			}
			// Place 0 is replayed to its end; unlike the port, finishing it returns home (mode 0)
			// and hides the event camera.
			data.count = 0;
			host.Do("send Ivent_Click");
			host.Wait(2);
			host.Do("send NextMsgBtn_Click");
			host.Wait(1.5f);
			Assert.Equal(0, data.setMode);
			Assert.True(Main.objRootCamera.activeSelf);
			Assert.False(Main.objIventCamera.activeSelf);
		}
	}
}
