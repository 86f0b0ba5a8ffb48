using UnityEngine;

public class ItemList : MonoBehaviour {
	public int objNumber;

	/// <summary>
	/// NGUI's tap on a row hands its number to GameMain's handler for the row's list; a battle
	/// card turns over through SelectCard.
	/// </summary>
	public void OnClick () {
		GameMain main = GameObject.Find("GameController").GetComponent<GameMain>();
		if (CompareTag("ShopList")) {
			main.SendMessage("ItemBuyClick", objNumber);
		} else if (CompareTag("ItemList")) {
			main.SendMessage("testClick", objNumber);
		} else if (CompareTag("BattleCard")) {
			main.StartCoroutine(main.SelectCard(false, objNumber, gameObject));
		}
	}
}
