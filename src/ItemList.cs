using UnityEngine;

public class ItemList : MonoBehaviour {
	public int objNumber;

	// NGUI's tap on the row: a battle card turns over through SelectCard.
	public void OnClick() {
		GameMain main = GameObject.Find("GameController").GetComponent<GameMain>();
		if (tag == "BattleCard") main.StartCoroutine(main.SelectCard(false, objNumber, gameObject));
	}
}
