using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MinigameTests : TestScene
	{

		/// <summary>A saved game past the first story step with this gold, at home, then on the minigame screen.</summary>
		static GameHost OpenMinigame(int gold)
		{
			var host = Saved(("StoryFlg", 2), ("Gold", gold), ("Mode", 0));
			host.Do("send btnMogura_Click");
			host.Wait(1);
			return host;
		}

		/// <summary>Waits for a mole of this kind to be up, then taps it (its button sends the catch).</summary>
		static void Catch(GameHost host, string kind, string method)
		{
			for (int i = 0; i < 40 && Mole(kind) == null; i++) host.Wait(0.1f);
			host.Do("send " + Mole(kind).name + " " + method);
		}

		static GameObject Mole(string kind)
		{
			return PlayerLoop.SceneObjects.FirstOrDefault(g => g.name == "musi_" + kind + "(Clone)" && g.activeInHierarchy && g.transform.localScale.x == 1);
		}

		[Fact]
		public void AShortRoundPaysItsCatchesAsItemsAndGoesHome()
		{
			var host = OpenMinigame(100);
			Assert.Equal(2, data.setMode);
			host.Do("send btnMoguraStart_Click");
			Assert.Equal(90, data.Gold);
			Catch(host, "fire", "Mog_fire");
			Catch(host, "water", "Mog_water");
			Catch(host, "miss", "Mog_miss");
			Assert.Equal(new[] { 1, 1, 0, 0, 0, 1 }, DataSys.moguCnt.Take(6));

			host.Wait(10);
			Assert.Equal(0, data.setNumber);
			Assert.Equal("x 0", Main.lblMoguraResultKazu[5].text);
			// The miss took one of the two catches back.
			Assert.Equal(1, Main.CheakItem(0) + Main.CheakItem(1));
			Assert.Equal(1, PlayerPrefs.GetInt("ItemKazu0"));
			Assert.True(Main.btnMoguraStart.collider.enabled);

			host.Do("send btnMoguraBack_Click");
			host.Wait(1);
			Assert.Equal(0, data.setMode);
			Assert.False(Main.objMoguraCamera.activeSelf);
		}

		[Fact]
		public void TooLittleGoldTurnsTheStartButtonsOffAndSaysSo()
		{
			OpenMinigame(20);
			Assert.True(Main.btnMoguraStart.collider.enabled);
			Assert.False(Main.btnMoguraStart2.collider.enabled);

			OpenMinigame(9);
			Assert.False(Main.btnMoguraStart.collider.enabled);
			Assert.Equal("玩小游戏需要\n至少10硬币", Main.LblMogUse.text);
		}

		[Theory]
		// No miss: one more catch in a random kind 0-4. Misses: each takes one away, never below 0.
		[InlineData(new[] { 2, 0, 0, 0, 0, 0 }, 3)]
		[InlineData(new[] { 3, 3, 3, 3, 3, 2 }, 13)]
		public void TheRoundEndPaysTheCatchesLessMissesOrPlusABonus(int[] caught, int bugsPaid)
		{
			var host = OpenMinigame(100);
			host.Do("send btnMoguraStart_Click");
			caught.CopyTo(DataSys.moguCnt, 0);
			data.DataSave();
			host.Wait(12);
			Assert.Equal(bugsPaid, Enumerable.Range(0, 5).Sum(Main.CheakItem));
			// Misses are taken back, never paid as item 5.
			Assert.Equal(0, Main.CheakItem(5));
			Assert.All(DataSys.moguCnt, n => Assert.Equal(0, n));
		}
	}
}
