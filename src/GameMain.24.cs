using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour {
	
		/// <summary>
		/// Fades the main panel out in three 0.05 s steps, swaps the dragon behind an effect, then
		/// restores the panel and plays the win music.
		/// </summary>
		private System.Collections.IEnumerator GameOverAnime(){
			objItemCameraBG.SetActive(false);
			
			panelMain.alpha = 0.75f;
		
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.5f;
		
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.25f;
			
			yield return new WaitForSeconds(0.05f);
			panelMain.alpha = 0.00f;
		
			yield return new WaitForSeconds(0.5f);

			// The effect instance is not destroyed here; any cleanup must come from the prefab
			// itself.
			GameObject effectInstance = Instantiate( Resources.Load("Effect/DragonChange" , typeof(GameObject)) ) as GameObject ;		
			yield return new WaitForSeconds(1);

			GameMain.SoundEffect = ( AudioClip )Resources.Load( "Sound/kaifuku" , typeof( AudioClip ) );
			StartCoroutine( PlayAudioClip( SoundEffect , null , transform.position , 1 , false , true ) );
			// Destroy is deferred to the end of the frame, so DragonChange runs while the old
			// dragon still exists.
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
		/// only one reset.
		/// </summary>
		private System.Collections.IEnumerator ResetData(){
			if(rockFlg == false){
				rockFlg = true;
				GameMain.SoundEffect = ( AudioClip )Resources.Load( "Sound/A_Cancel" , typeof( AudioClip ) );
				StartCoroutine( PlayAudioClip( SoundEffect , null , transform.position , 1 , false , true ) );
				MaskInOut();
				yield return new WaitForSeconds(0.41f);
				rockFlg = false;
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
	
		/// <summary>
		/// When type is true, plays clip once on a temporary object destroyed after clip.length;
		/// otherwise crossfades music on the first two AudioSources of this object.
		/// </summary>
		public IEnumerator PlayAudioClip( AudioClip clip , AudioClip clip2 , Vector3 position , float volume , bool loop , bool type){
			GameObject tempGO = null;
			AudioSource aSource = null;
	
			if( type ){
				tempGO = new GameObject("One shot audio");   
				tempGO.transform.position = position;
					
				aSource = ( AudioSource )tempGO.AddComponent( typeof( AudioSource ) );
				aSource.clip = clip;
				aSource.loop = loop;
				aSource.volume = volume;
					
				aSource.Play ();
				Destroy ( tempGO , clip.length );
			}else{      
				// Music is only changed when nowMusic differs from oldMusic; requests that arrive
				// while a fade is running wait on fadeMusicflg.
				if( nowMusic != oldMusic ){
					oldMusic = nowMusic;
					while ( fadeMusicflg ){
						yield return null;
						oldMusic = null;
					}
					fadeMusicflg = true;
					// Requires at least two AudioSource components on this object.
					AudioSource[] source = GetComponents<AudioSource>();
		 
					if ( source[0].isPlaying ){
						StartCoroutine ( AudioFadeOut( source[0] , volume ) );
						do {
							yield return null;
						} while (fadeTim2  !=  0);
					}else if ( source[1].isPlaying ){
						StartCoroutine ( AudioFadeOut( source[1] , volume ) );
						do {
							yield return null;
						} while (fadeTim2  !=  0);
						
					}
					if( clip != null ){
						source[0].clip = clip;
						source[0].Play ();
						source[0].volume = volume;
					}else{
						source[0].Stop ();
					}
						
					if( source[1].isPlaying ){
						source[1].Stop ();
					}
					
					if( clip2 != null ){
						source[1].clip = clip2;
						source[1].loop = loop;
						source[1].volume = volume;
						if( clip != null ){
							// Delays clip2 by the sample count of clip, so clip2 starts where clip
							// ends, e.g. an intro followed by a loop.
							source[1].Play ((ulong)source[0].clip.samples);
						}else{
							source[1].Play ();
						}
					}else{
						source[1].Stop ();
					}
				}
				fadeMusicflg = false;
			}
		}

}
