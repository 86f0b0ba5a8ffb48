using UnityEngine;

public class ItemList : MonoBehaviour {
	public int objNumber;
}
