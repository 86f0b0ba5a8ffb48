/*
 * Handles taps through FingerGestures' finger-down event, subscribed only while enabled. A tap
 * raycasts from the main camera. Hitting an unko or unko_Gold clone shows its effect for one
 * second, destroys the clone and sends UnkoGet or UnkoGoldGet to this object. Hits on objects
 * named Unkoryu or hibu send RyuTap or RyuTap2. StopTap sets tapBlocked and StartTap clears it;
 * while it is set, taps do nothing.
 */
using UnityEngine;

public class TapUnko : MonoBehaviour {
	public GameObject effect;
	public GameObject effectGold;

	public bool tapBlocked;

	public void OnEnable(){
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
	}
	/// <summary>
	/// Unsubscribing keeps a disabled component from getting taps; ReturnHomeFromItems re-enables
	/// it, which subscribes again.
	/// </summary>
	public void OnDisable(){
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}
	public void StopTap(){
		tapBlocked = true; 
	}
	public void StartTap(){
		tapBlocked = false; 
	}
	/// <summary>
	/// Same pickup handling as finger-down, without the dragon cases or its own block check.
	/// </summary>
	public void FingerGestures_OnFingerMoveBegin(int fingerIndex, Vector2 fingerPos){
		GameObject effectOBJ;
		GameObject obj = PickObject(fingerPos);
		
		if(!obj){
			return;
		}
		// Names must match exactly, including the "(Clone)" suffix Unity gives instantiated
		// copies.
		if(obj.name == "unko(Clone)"){
			effectOBJ = (GameObject)Instantiate(effect , obj.transform.position , obj.transform.rotation);
			Destroy(effectOBJ , 1);
			Destroy(obj);
			gameObject.SendMessage ("UnkoGet");
		}else if(obj.name == "unko_Gold(Clone)"){
			effectOBJ = (GameObject)Instantiate(effectGold , obj.transform.position , obj.transform.rotation);
			Destroy(effectOBJ , 1);
			Destroy(obj);
			gameObject.SendMessage ("UnkoGoldGet");
		}
				
		
	}
	public void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		if(tapBlocked){
			return;
		}
		GameObject effectOBJ;
		GameObject obj = PickObject(fingerPos);
		
		if(!obj){
			return;
		}
		if(obj.name == "unko(Clone)"){
			effectOBJ = (GameObject)Instantiate(effect , obj.transform.position , obj.transform.rotation);
			Destroy(effectOBJ , 1);
			Destroy(obj);
			gameObject.SendMessage ("UnkoGet");
		}else if(obj.name == "Unkoryu"){
			gameObject.SendMessage ("RyuTap");
		}else if(obj.name == "hibu"){
			gameObject.SendMessage ("RyuTap2");
		}else if(obj.name == "unko_Gold(Clone)"){
			effectOBJ = (GameObject)Instantiate(effectGold , obj.transform.position , obj.transform.rotation);
			Destroy(effectOBJ , 1);
			Destroy(obj);
			gameObject.SendMessage ("UnkoGoldGet");
		}
				
		
	}

/// <summary>
/// Picks the object.
/// </summary>
/// <returns>The object.</returns>
/// <param name="screenPos">Screen position.</param>
	public GameObject PickObject( Vector2 screenPos )
    {
		// Checking here blocks every caller, including the move handler that has no check of its
		// own.
		if(tapBlocked){
			return null;
		}

		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			return hit.collider.gameObject;
		}
		return null;
    }

}
