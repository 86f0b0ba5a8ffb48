using UnityEngine;

public class ItemList : MonoBehaviour {
	public int objNumber;

	/// <summary>
	/// NGUI's tap on a row hands its number to GameMain's handler for the row's list.
	/// </summary>
	public void OnClick () {
		if (CompareTag("ShopList")) {
			GameObject.Find("GameController").SendMessage("ItemBuyClick", objNumber);
		} else if (CompareTag("ItemList")) {
			GameObject.Find("GameController").SendMessage("testClick", objNumber);
		}
	}
}
