/*
 * Checks the ad button, the ad-playing script and several small scene scripts by driving a
 * GameHost with text commands ("add", "send", "gui", "tap") and advancing time with Wait.
 * Assertions read labels, the shared data fields, saved PlayerPrefs, files under SaveDir, the Log
 * and counts of scene objects by name. AdsMessage and Added<T> look objects up afresh on each
 * call, so they read from whichever host is current. A test that needs a prepared save quits one
 * host, writes PlayerPrefs, and then starts a new host that begins from those keys.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
	public class AdsAndScriptsTests : TestScene
	{
		static UILabel AdsMessage { get { return GameObject.Find("printAds").GetComponent<printAds>().msgText; } }
		/// <summary>
		/// Finds the first scene object whose name equals the script type's name, which is the name
		/// "add" gives it in these tests. Linq's First throws if no such object exists, so the test
		/// fails at this call.
		/// </summary>
		static T Added<T>() where T : Component { return (T)PlayerLoop.SceneObjects.First(g => g.name == typeof(T).Name).GetComponent(typeof(T)); }

		[Fact]
		public void TheAdButtonSaysItCannotPlayWhileNoAdIsReady()
		{
			var host = new GameHost();
			host.Wait(2.5f);
			host.Do("send printAds UnityAds_Click");
			Assert.Equal("目前无法播放，请稍后重试", AdsMessage.text);
			// With no ad ready, the click only shows the message and leaves the dropping count at
			// 20.
			Assert.Equal(20, data.unkCnt);
		}

		/// <summary>
		/// The first row gives 5 + 10 = 15; the second gives 15 + 10 = 25, which is capped to 20.
		/// </summary>
		[Theory]
		[InlineData(5, 15)]
		[InlineData(15, 20)]
		public void AWatchedAdGivesTenDroppingsAtMostTwentyAndSavesThem(int before, int after)
		{
			// The count is written between two hosts, so the second host starts from the chosen
			// value.
			new GameHost().Quit();
			PlayerPrefs.SetInt("UnkCnt", before);
			PlayerPrefs.Save();
			var host = new GameHost();
			host.Wait(2.5f);
			// Makes the next shown ad report Finished, which counts as watched to the end.
			Advertisement.SetReadyForTest(ShowResult.Finished);
			host.Do("send printAds UnityAds_Click");
			Assert.Equal("得到了便便", AdsMessage.text);
			Assert.Equal(after, data.unkCnt);
			Assert.Equal(after, PlayerPrefs.GetInt("UnkCnt"));
			// After 1.5 s, the scene holds one dropping, plain or gold, for each counted one.
			host.Wait(1.5f);
			Assert.Equal(after, Count("unko(Clone)") + Count("unko_Gold(Clone)"));
		}

		[Fact]
		public void AnAdNotWatchedToTheEndGivesNothing()
		{
			var host = new GameHost();
			host.Wait(2.5f);
			Advertisement.SetReadyForTest(ShowResult.Skipped);
			host.Do("send printAds UnityAds_Click");
			Assert.Equal("广告中途取消了，\n无法获得便便啦。", AdsMessage.text);
			Assert.Equal(20, data.unkCnt);
		}

		[Fact]
		public void UnityADBStartsAndShowsAnAdOnceOneIsReady()
		{
			var host = new GameHost();
			host.Do("add UnityADB");
			// On this platform, adding the script logs both of these messages. Once an ad is
			// ready, 0.1 s later the ad has been shown, so it is no longer ready.
			Assert.Contains("このプラットフォームはUnity Adsはサポートされていません", Log.ToString());
			Assert.Contains("現在動画準備中", Log.ToString());
			Advertisement.SetReadyForTest(ShowResult.Finished);
			host.Wait(0.1f);
			Assert.False(Advertisement.isReady());
		}

		[Fact]
		public void TextConvSplitsTheMasterScriptAndJoinsTheTranslationBack()
		{
			var host = new GameHost();
			host.Do("add _TextConv");
			host.Do("gui 変換");
			var conv = Added<_TextConv>();
			// 変換 splits the master script into two outputs with one ';'-terminated entry per line.
			// 復元 then joins the translation back, which gives the mixed "\r\n" and "\n" separators
			// asserted below.
			Assert.Equal("[open:1];\n[タマキ:Smile];\n[code:1];\n[code1:3];\n[close];\n;", conv.output);
			Assert.Equal("\n[code:1];\nおはよう、dragonName。;\n[code1:3];\n便便をタップ\n;", conv.output2);
			host.Do("gui 復元");
			Assert.Equal("[open:1];\r\n[タマキ:Smile];\r\nGood morning, dragonName.;\n[opMsg1:Tap the dropping];\r\n[close];\r\n;;", conv.output);
		}

		static int ShotWidth(string dir)
		{
			byte[] png = File.ReadAllBytes(Path.Combine(dir, "image.png"));
			// In a PNG, the image width is a big-endian 32-bit value at bytes 16 to 19: 8
			// signature bytes, a 4-byte chunk length and the 4-byte "IHDR" type come first.
			return png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
		}

		[Fact]
		public void ScreenShotTakesOneAtStartAndTheSButtonOneAtEightThousandPixels()
		{
			var host = new GameHost();
			host.Do("add ScreenShot");
			Assert.Equal(640, ShotWidth(SaveDir));
			host.Do("add ScreenShot_Button");
			host.Do("gui S");
			// The button's shot is seven times the 640-pixel start shot, which is 4480 pixels
			// wide.
			Assert.Equal(640 * 7, ShotWidth(SaveDir));
		}

		[Fact]
		public void TestcodeShowsTheSaveFolder()
		{
			new GameHost().Do("add testcode");
			Assert.Contains("[GUI] " + SaveDir, Log.ToString());
		}

		[Fact]
		public void TypewriterTypesTheLineAndCompTextFinishesIt()
		{
			var host = new GameHost();
			host.Do("add Typewriter");
			host.Do("send Typewriter refreshText Hello, dragon. Good night!");
			var label = Added<Typewriter>().GetComponent<UILabel>();
			// Right after the send, only the text up to the first space has been typed. compText
			// puts out the rest at once.
			Assert.Equal("Hello,", label.text);
			host.Do("send Typewriter compText");
			Assert.Equal("Hello, dragon. Good night!", label.text);
		}

		[Fact]
		public void PanelOpenerOpensItsPanelAndPanelCloserClosesItsOwn()
		{
			var host = new GameHost();
			host.Do("add PanelOpener");
			GameObject panel = Added<PanelOpener>().openObj;
			Assert.False(panel.activeSelf);
			host.Do("send PanelOpener myOpen");
			Assert.True(panel.activeSelf);
			host.Do("add PanelCloser");
			host.Do("send PanelCloser myClose");
			// PanelCloser closes by removing its own object from the scene.
			Assert.Equal(0, Count("PanelCloser"));
		}

		[Fact]
		public void ObjectDeletionAndParticleDestroyRemoveTheirObjects()
		{
			var host = new GameHost();
			host.Do("add ObjectDeletion");
			// ObjectDeletion removes itself as soon as it is added. ParticleDestroy is still
			// present after 4.5 s and gone by 5 s.
			Assert.Equal(0, Count("ObjectDeletion"));
			host.Do("add ParticleDestroy");
			host.Wait(4.5f);
			Assert.Equal(1, Count("ParticleDestroy"));
			host.Wait(0.5f);
			Assert.Equal(0, Count("ParticleDestroy"));
		}

		[Fact]
		public void RollSpinsAndKeepsAboutTenShortLivedCopies()
		{
			var host = new GameHost();
			host.Do("add roll");
			host.Wait(2);
			// The copies expire, so after 2 s exactly ten are alive.
			Assert.Equal(10, Count("obj(Clone)"));
			Assert.NotEqual(Quaternion.identity, Added<roll>().transform.localRotation);
		}

		[Fact]
		public void IconCameraCentresItsWindow()
		{
			var host = new GameHost();
			host.Do("add iconCamera");
			var icon = Added<iconCamera>();
			icon.windowWidth = 200; icon.windowHeight = 284; icon.offsetX = 64;
			host.Wait(0.1f);
			Rect r = icon.camera.rect;
			// The numbers fit a 640 by 1136 screen. Width is 200/640 = 0.3125 and height is
			// 284/1136 = 0.25. y is centred, (1 - 0.25)/2 = 0.375. x is centred, 0.5 - 0.3125/2 =
			// 0.34375, less the 64/640 offset, which gives 0.24375.
			Assert.Equal(new[] { 0.24375f, 0.375f, 0.3125f, 0.25f }, new[] { r.x, r.y, r.width, r.height });
		}

		[Fact]
		public void TapItemFollowsTheFingerWithoutGravity()
		{
			var host = new GameHost();
			host.Do("add TapItem");
			host.Do("tap TapItem");
			var item = Added<TapItem>();
			Assert.True(item.isTouching);
			Assert.False(item.rigidbody.useGravity);
			Assert.Equal(2, item.transform.position.z);
		}
	}
}
