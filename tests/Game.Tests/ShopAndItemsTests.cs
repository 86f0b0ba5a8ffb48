/*
 * Exercises the shop and item screens through a GameHost. Start writes a save at story step 2 with
 * the given gold and item slots. Each test then sends handler names or taps list entries and
 * checks item counts, gold, label text and which buttons' colliders are on. CheakItem is read as
 * the held count of an item id.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ShopAndItemsTests : TestScene
	{

		/// <summary>A saved game past the first story step with this gold and these (item id, count) slots.</summary>
		static GameHost Start(int gold, params int[] items)
		{
			var keys = new System.Collections.Generic.List<(string, int)> { ("StoryFlg", 2), ("Gold", gold) };
			// The params are read in (id, count) pairs; an odd trailing value is dropped by the
			// integer division. Start(10, 9, 2, 0, 1, 5, 1) gives slot 0 = item 9 x2, slot 1 =
			// item 0 x1, slot 2 = item 5 x1.
			for (int i = 0; i < items.Length / 2; i++) { keys.Add(("Item" + i, items[2 * i])); keys.Add(("ItemKazu" + i, items[2 * i + 1])); }
			return Saved(keys.ToArray());
		}

		[Fact]
		public void AButtonWithNoLabelIsStillTurnedOff()
		{
			Start(500);
			var button = new GameObject("btnNoLabel");
			button.AddComponent<UISprite>();
			button.AddComponent<Collider>();
			// BtnOFF must turn off the collider even when the button has no label child.
			Main.BtnOFF(button);
			Assert.False(button.collider.enabled);
		}

		[Fact]
		public void ShopBuysOneThenAllUntilTheMaterialsRunOutAndGoesHome()
		{
			var host = Start(500, 0, 5);
			host.Do("send btnShop_Click");
			host.Wait(1);
			Assert.Equal(3, data.setMode);
			Assert.Contains("力量果", Main.shopList[9].transform.Find("Lbl_Name").GetComponent<UILabel>().text);

			// Item 9 takes two fire bugs (item 0) and 20 gold (material 26).
			host.Do("tap ShopList9");
			// The label lists the held amount of each material: 5 fire bugs and 500 gold.
			Assert.Equal("5\n500\n", Main.objShopResultWindow.transform.Find("Lbl_Getkazu").GetComponent<UILabel>().text);
			Assert.True(Main.btnShopOK.collider.enabled);
			// One purchase: bugs 5 - 2 = 3 and gold 500 - 20 = 480.
			host.Do("send ItemBuyRun");
			host.Wait(2);
			Assert.Equal(new[] { 1, 3, 480 }, new[] { Main.CheakItem(9), Main.CheakItem(0), data.Gold });

			host.Do("tap ShopList9");
			host.Do("send ItemBuyWindowOpen");
			// Buy-all stops when the bugs run out: 3 bugs allow one more, leaving 1 bug and 460
			// gold.
			host.Do("send ItemBuyWindowOK");
			host.Wait(2);
			Assert.Equal(new[] { 2, 1, 460 }, new[] { Main.CheakItem(9), Main.CheakItem(0), data.Gold });

			host.Do("tap ShopList9");
			// A held amount below the cost is wrapped in red markup, and both buy buttons are
			// turned off.
			Assert.Equal("[FF0000]1[-]\n460\n", Main.objShopResultWindow.transform.Find("Lbl_Getkazu").GetComponent<UILabel>().text);
			Assert.False(Main.btnShopOK.collider.enabled);
			Assert.False(Main.btnAllShopOK.collider.enabled);
			host.Do("send ItemBuyChancelClick");
			host.Do("send btnShopBack_Click");
			host.Wait(1);
			Assert.Equal(0, data.setMode);
			Assert.False(Main.objShopCamera.activeSelf);
			Assert.True(Main.objRootCamera.activeSelf);
		}

		[Fact]
		public void BuyingAllWithGoldAsTheOnlyMaterialStopsWhenTheGoldIsShort()
		{
			// Item 7 costs 20 gold and nothing else.
			var host = Start(50);
			host.Do("send btnShop_Click");
			host.Wait(1);
			host.Do("tap ShopList7");
			Assert.True(Main.btnAllShopOK.collider.enabled);
			// 50 gold at 20 each buys 2 and leaves 10; gold is spent, not added as item 26.
			host.Do("send ItemBuyWindowOK");
			host.Wait(2);
			Assert.Equal(2, Main.CheakItem(7));
			Assert.Equal(10, data.Gold);
			Assert.Equal(0, Main.CheakItem(26));

			host.Do("tap ShopList7");
			// Only gold is listed, here in red as 10 is below the cost of 20.
			Assert.Equal("[FF0000]10[-]\n", Main.objShopResultWindow.transform.Find("Lbl_Getkazu").GetComponent<UILabel>().text);
			Assert.False(Main.btnShopOK.collider.enabled);
		}

		[Fact]
		public void ItemScreenSortsUsesFoodAtOnceAndAFruitThroughTheWindowThenGoesHome()
		{
			// Slots: 9 (attack fruit) x2, 0 (fire bug) x1, 5 (change fruit) x1.
			var host = Start(10, 9, 2, 0, 1, 5, 1);
			host.Do("send btnAction_Click");
			host.Wait(1);
			Assert.Equal(1, data.setMode);
			Assert.Equal("5", Main.lblAT.text);
			host.Do("send btnItemSort_Click");
			host.Wait(1);
			// After sorting, the slots hold 9, 5, 0, and the list labels are rebuilt to match.
			Assert.Equal(new[] { 9, 5, 0 }, data.item[0..3]);
			Assert.Equal("火虫", Main.list[2].transform.Find("Lbl_Name").GetComponent<UILabel>().text);

			host.Do("tap ItemList0");
			host.Wait(1);
			// The fruit raises attack from 5 by 1 or 2, and the label follows the new value.
			Assert.InRange(data.at, 6, 7);
			Assert.Equal(data.at.ToString(), Main.lblAT.text);
			Assert.Equal(1, Main.CheakItem(9));

			host.Do("tap ItemList2");
			host.Wait(1);
			// The fire bug is used at once, with no confirm window, and adds one to attribute 0.
			Assert.Equal(1, data.zokusei[0]);
			Assert.Equal(0, Main.CheakItem(0));

			// The change fruit asks first; fire being the highest attribute, the dragon turns fire.
			host.Do("tap ItemList1");
			Assert.True(Main.objItemUseWindow.activeSelf);
			// The body stays unchanged until the window is confirmed.
			Assert.Equal(5, data.nowBodyID);
			host.Do("send ItemUseWindowOK");
			host.Wait(5);
			Assert.Equal(0, data.nowBodyID);
			Assert.Equal("火小龙", Main.Lbl_Syuzoku.text);
			Assert.Equal("火息", Main.Lbl_Waza1.text);
			Assert.Equal(0, Main.CheakItem(5));

			host.Do("send btnItemBack_Click");
			host.Wait(1);
			Assert.Equal(0, data.setMode);
			Assert.False(Main.objItemCameraBG.activeSelf);
			// Going home turns pickup tapping back on.
			Assert.True(GameHost.Controller.GetComponent<TapUnko>().enabled);
		}
	}
}
