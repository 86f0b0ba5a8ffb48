/*
 * Checks that DataSys writes its fields out and reads them back, both through PlayerPrefs and
 * through a named save file. NewData sizes the arrays small and calls DataSet on a new instance.
 * Fill then writes one value into each kind of field, and AssertFilled checks them on a second,
 * freshly built instance after loading.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SaveDataTests : TestScene
	{
		DataSys NewData()
		{
			var data = new GameObject("GameController").AddComponent<DataSys>();
			data.itemListMax = 4;
			data.item = new int[4];
			data.itemKazu = new int[4];
			data.musiMax = 2;
			// moguCnt is static, so the second NewData resets it to zeros and the later check on
			// moguCnt[1] can only pass if loading restored it.
			DataSys.moguCnt = new int[7];
			data.clearboss = new clearbossParam[] { new clearbossParam() };
			// DataSet runs after the sizes above are set; Fill indexes zokusei and killCnt without
			// allocating them here.
			data.DataSet();
			return data;
		}

		void Fill(DataSys data)
		{
			// Non-ASCII names exercise the string encoding on save and load.
			data.yourName = "タロウ";
			data.dragonName = "Ryu 竜";
			data.word = "hello";
			data.mon_name = "Boss";
			data.Gold = 123;
			data.storyFlg = 7;
			data.unkCnt = 15;
			data.zokusei[2] = 9;
			data.item[3] = 21;
			data.itemKazu[3] = 2;
			DataSys.moguCnt[1] = 5;
			data.killCnt[4] = 3;
			data.clearboss[0].at = 11;
		}

		void AssertFilled(DataSys data)
		{
			Assert.Equal("タロウ", data.yourName);
			Assert.Equal("Ryu 竜", data.dragonName);
			Assert.Equal("hello", data.word);
			Assert.Equal("Boss", data.mon_name);
			Assert.Equal(123, data.Gold);
			Assert.Equal(7, data.storyFlg);
			Assert.Equal(15, data.unkCnt);
			Assert.Equal(9, data.zokusei[2]);
			Assert.Equal(21, data.item[3]);
			Assert.Equal(2, data.itemKazu[3]);
			Assert.Equal(5, DataSys.moguCnt[1]);
			Assert.Equal(3, data.killCnt[4]);
		}

		[Fact]
		public void DataSaveThenDataLoadGivesBackWhatWasSetWithNamesAsBase64()
		{
			DataSys data = NewData();
			Fill(data);
			data.DataSave();
			PlayerPrefs.Save();
			// The stored name is the Base64 of the UTF-16 bytes, not the plain text.
			Assert.Equal(System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes("タロウ")), PlayerPrefs.GetString("YourName"));

			DataSys loaded = NewData();
			loaded.DataLoad();
			AssertFilled(loaded);
			Assert.Equal(11, loaded.clearboss[0].at);
		}

		[Fact]
		public void OtherSaveFileThenOtherLoadFileGivesBackTheNamedFile()
		{
			DataSys data = NewData();
			Fill(data);
			data.fileNo = 2;
			data.OtherSaveFile("DragonData2");
			Assert.True(File.Exists(Path.Combine(SaveDir, "DragonData2.dat")));

			DataSys loaded = NewData();
			// The path is passed without the ".dat" that OtherSaveFile added to the file name.
			bool missing = loaded.OtherLoadFile(Application.persistentDataPath + "/DragonData2");
			// OtherLoadFile returns true when the file is missing, so false means it was found.
			Assert.False(missing);
			AssertFilled(loaded);
			Assert.Equal(2, loaded.fileNo);
		}

		[Fact]
		public void OtherLoadFileOfAMissingFileSaysSoAndKeepsTheData()
		{
			DataSys data = NewData();
			data.Gold = 77;
			Assert.True(data.OtherLoadFile(Application.persistentDataPath + "/DragonData9"));
			// A failed load leaves the fields already set as they were.
			Assert.Equal(77, data.Gold);
		}
	}
}
