/*
 * Two coroutines of the main game class, both needing StartCoroutine. DragonChangeAnime fades
 * panelMain out in 0.05 s steps, spawns a transformation effect, swaps the dragon and then
 * restores the panel with sounds. ReturnHomeFromItems leaves the item view, reactivates the listed
 * objects and main buttons, re-enables TapUnko and restarts StartMain. They share panelMain and
 * objItemCameraBG.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour {
	
		private System.Collections.IEnumerator DragonChangeAnime(){
			objItemCameraBG.SetActive(false);
			
			panelMain.alpha = 0.75f;
		
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.5f;
		
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.25f;
			
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.00f;
		
			// The panel is fully transparent after 0.15 s, and this pause holds it there before
			// the effect appears.
			yield return new WaitForSeconds(0.5f);

			GameObject effectInstance = Instantiate( Resources.Load("Effect/DragonChange" , typeof(GameObject)) ) as GameObject ;		
			yield return new WaitForSeconds(1);

			GameMain.SoundEffect = ( AudioClip )Resources.Load( "Sound/kaifuku" , typeof( AudioClip ) );
			StartCoroutine( PlayAudioClip( SoundEffect , null , transform.position , 1 , false , true ) );
			// Destroy with zero delay still waits until the end of the frame, so the old instance
			// exists while DragonChange runs.
			Destroy ( GameMain.insDragon , 0);
				DragonChange();
			((Transform)GameMain.insDragon.GetComponent( typeof( Transform ) )).parent = FrameBackground;
			
			yield return new WaitForSeconds(2);
			objItemCameraBG.SetActive(true);
		
			panelMain.alpha = 1.00f;

			GameMain.SoundEffect = ( AudioClip )Resources.Load( "Music/The-Win_F" , typeof( AudioClip ) );
			StartCoroutine( PlayAudioClip( SoundEffect , null , transform.position , 1 , false , true ) );
		}		

		/// <summary>
		/// rockFlg blocks re-entry while the 0.41 s mask transition runs, so repeated taps start
		/// only one return.
		/// </summary>
		private System.Collections.IEnumerator ReturnHomeFromItems(){
			if(rockFlg == false){
				rockFlg = true;
				GameMain.SoundEffect = ( AudioClip )Resources.Load( "Sound/A_Cancel" , typeof( AudioClip ) );
				StartCoroutine( PlayAudioClip( SoundEffect , null , transform.position , 1 , false , true ) );
				MaskInOut();
				yield return new WaitForSeconds(0.41f);
				rockFlg = false;
				// These view changes come after the 0.41 s wait, so MaskInOut's transition has had
				// that long to run first.
				data.setMode = 0;
				objItemCameraBG.SetActive(false);
				int i = 0;
				while( i < list.Length ) {
					list[i].SetActive(true);
					i++;
				}
				((TapUnko)gameObject.GetComponent( typeof( TapUnko ) )).enabled =true;
				int j = 0;
				while( j < objMainButton.Length ){
					objMainButton[j].SetActive(true);
					j++;
				}
				StartCoroutine(StartMain());
			
			}
		}

}
