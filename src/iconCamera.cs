/*
 * Each frame sets this camera's viewport to a pixel window centered on screen, moved left and down
 * by the offsets.
 */
using UnityEngine;

[System.Serializable]
public class iconCamera : MonoBehaviour
{	public int windowWidth;
	public int windowHeight;
	public int offsetX;
	public int offsetY;
	public virtual void Update ()
	{	float appW;
		float appH;
		appW = Screen.width;
		appH = Screen.height;
		print(1 * windowWidth / appW);
		print(1 * windowHeight / appH);
		// E.g. a 1000x800 screen with a 200x100 window and no offset gives the rect (0.4, 0.4375,
		// 0.2, 0.125).
		camera.rect = new Rect( 0.5f - (windowWidth / 2 + offsetX) / appW, 0.5f - (windowHeight / 2 + offsetY) / appH, windowWidth / appW, windowHeight / appH);
	}
	public virtual void Main ()
	{
	}
}
