/*
 * Lets the first touch drag things. While it is down, gravity on this rigidbody is off, and each
 * frame a ray from the touch sends OnMouseDrag to whatever it hits. This object's handler moves it
 * to the mouse position two units from the main camera.
 */
using UnityEngine;

public class TapItem : MonoBehaviour {
	public bool isTouching;

	public void CheckTouch()	{
		if( Input.touchCount <= 0 ){ return; }
		 
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began){
			isTouching = true;
			gameObject.rigidbody.useGravity = false;
		}
		if (touch.phase == TouchPhase.Ended){
			isTouching = false;
			gameObject.rigidbody.useGravity = true;
		}
		if(isTouching){
			Vector2 position = touch.position;
			RaycastHit hit;
			Ray ray;
			// Camera.current is the fallback when no camera is tagged main.
			if (Camera.main == null) {
				ray = Camera.current.ScreenPointToRay( position );
			} else {
				ray = Camera.main.ScreenPointToRay( position );
			}
			if (Physics.Raycast(ray, out hit))	{
				hit.transform.gameObject.SendMessage("OnMouseDrag");
	        }
		}
	}
	
	public void Update () {
		CheckTouch();
	}

	
	public void OnMouseDrag (){
		// A z of 2 is the distance from the camera at which the object is placed.
		Vector3 scPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2);
		transform.position = Camera.main.ScreenToWorldPoint(scPoint);
	}

}
