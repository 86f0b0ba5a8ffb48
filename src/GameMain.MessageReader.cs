/*
 * Runs a line-based story script one entry per call. Each call reads setText[messageCount] and
 * looks for a bracketed tag in it. The tag may gate a block, set music or sound, start a fade, set
 * the speaker's face, build a choice, change the scene or change game data; a line with no tag is
 * shown as dialogue. The call then moves messageCount on. Tags are found by substring search in
 * one fixed else-if order, so the first match wins. The cursor and the flags that block reading
 * (iventWait, storyStopflg, rockFlg) live on GameMain and persist between calls, so reading a
 * whole script takes repeated calls. setText can be swapped for a system text, which systemTextFlg
 * tracks.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour {

	/// <summary>
	/// Most tag arguments are read the same way: split the line on ':' (or on '=' for the
	/// assignment tags), take the second piece and drop its last character, the closing ']'. For
	/// example "[se:door]" gives "door". The tag must end the line, and its argument cannot hold
	/// the separator character.
	/// </summary>
	public virtual IEnumerator MessageReader (  ) {
		GameMain owner = this;
		// While a pause, a line of dialogue, a choice or a [close] holds iventWait, further calls
		// stop here and leave the cursor alone.
		if (owner.iventWait){
			yield break;
		}
		// Reaching the last entry, or passing it, counts as a wrong story flag: storyFlg drops by
		// one and reading restarts at 0. With 10 entries, messageCount 9 starts this repair, so
		// the final entry is never run here.
		if ( setText.Length - 1 <= owner.messageCount  ){
			data.storyFlg = (data.storyFlg - 1);
			owner.messageCount = 0;
			print ( "剧本FLAG错误：自我修复中" ) ;
		}
		// After the repair, messageCount is either 0 or below Length-1, so this exit only happens
		// when setText is empty.
		if ( setText.Length <= owner.messageCount  ){
			yield break;
		}
		
		// These scratch locals are shared by all branches. parts and tagValue hold the split tag
		// arguments. partIndex is reused as the loop index, the item id, the button index and the
		// placeholder position.
		string[] parts = new string[0] ; 
		string tagValue = null ; 
		int partIndex = 0;
		string line = null ; 
		UnityEngine.AudioClip clip = default(UnityEngine.AudioClip) ; 
		UITexture texture = null ;
		TweenScale scaleTween = null ;
		TweenAlpha alphaTween = null ;
		line = setText[owner.messageCount];
		
		// The portrait target depends on data.setMode: 0 uses the home scene's texture and any
		// other value uses the event scene's. Every face and window change below writes to this
		// one texture.
		if (data.setMode == 0){
			texture = owner.objCharCGHome;
			
		}else{	
			texture = owner.objCharCGIvent;
			
		}
		// This is a block header. Its comma list names the flag values for which the block that
		// follows will play; on no match, the reader jumps to the next header.
		if ( line.IndexOf("[open:") != -1 ) {//open:111,222
			
			// Once a block has opened, storyStopflg stops every later [open] header here without
			// advancing. The flag is cleared again by [ivent], or by [close] after a system text.
			if ( owner.storyStopflg  ){
				yield break;
			}else{
				owner.msgFlg = true ; 
				// Example: "[open:3,5]" splits into "[open" and "3,5]", is trimmed to "3,5", then
				// splits into "3" and "5". With storyFlg 5 the second value matches.
				parts = line.Split(":"[0]);
				tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
				parts = tagValue.Split(","[0]);
				for ( partIndex = 0; partIndex < parts.Length; partIndex += 1) {
					tagValue = parts[ partIndex ];
					// A header value matches when it equals the current storyFlg.
					if ( data.storyFlg == UnityScript.Lang.UnityBuiltins.parseInt(tagValue) ){
						// To open the block, the portrait is blanked with the system face
						// material, the window is shown at full scale, StopTap is sent, the cursor
						// moves onto the block's first line, and storyStopflg is set.
						texture.material = owner.faceIcon [ 20 ];
						texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/null" , typeof ( Texture2D ) ) ;
						// UIPanel.Find returns the panel that holds the portrait. Sending it
						// OnDisable and then OnEnable cycles that panel after its material and
						// texture change. Every portrait change below ends with the same pair.
						UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
						UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
						owner.objMsgWindow.transform.localScale = new Vector3 ( 1 , 1 , 1 ) ;//信息框
						owner.gameObject.SendMessage ( "StopTap" ) ;
						owner.messageCount += 1;
						owner.storyStopflg = true ; 
						yield break;
					}else{
						// It also matches when it equals systemTextFlg and is 10000 or more, so
						// values below 10000 can never select a system text.
						if ( systemTextFlg == UnityScript.Lang.UnityBuiltins.parseInt(tagValue) &&
							UnityScript.Lang.UnityBuiltins.parseInt(tagValue)>=10000){
							texture.material = owner.faceIcon [ 20 ];
							texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/null" , typeof ( Texture2D ) ) ; 
							UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
							UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
							owner.objMsgWindow.transform.localScale = new Vector3 ( 1 , 1 , 1 ) ;
							owner.gameObject.SendMessage ( "StopTap" ) ;
							owner.messageCount += 1; 
							owner.storyStopflg = true ; 
							yield break;
						}
					}
					
				}
				// No value matched, so the reader skips ahead to the next line holding "[open" or
				// "[no-open" and leaves the cursor on that header. At most it stops at index
				// Length-1, and the next call's repair then lowers storyFlg.
				while ( setText.Length - 1 > owner.messageCount  ){
					owner.messageCount += 1;
					if ( setText[owner.messageCount].IndexOf("[open") != -1 ){
						break ;
					}
					if ( setText [ owner.messageCount ].IndexOf ( "[no-open" ) != -1 ) {//不插入
						break ;
					}
					
				}
				yield break;
			}
			
		}
		
		// A [no-open] header is not blocked by storyStopflg. On a match it only steps onto the
		// next line, without changing the window, the face or storyStopflg.
		if ( line.IndexOf("[no-open:") != -1 ) {
			
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			parts = tagValue.Split(","[0]);
			for ( partIndex = 0; partIndex < parts.Length; partIndex += 1) { 
				tagValue = parts[ partIndex ];

				// It uses the same two match rules as [open]: equal to storyFlg, or equal to
				// systemTextFlg when the value is 10000 or more.
				if ( data.storyFlg == UnityScript.Lang.UnityBuiltins.parseInt(tagValue) ){
					owner.messageCount += 1; 
					yield break;
				}else{

					if ( systemTextFlg == UnityScript.Lang.UnityBuiltins.parseInt(tagValue) &&
						UnityScript.Lang.UnityBuiltins.parseInt(tagValue)>=10000){

						owner.messageCount += 1;
						yield break;
					}
				}
				
			}
			
			// This is the same skip as for [open]. The cursor ends on the next header or on the
			// last entry.
			while ( setText.Length - 1 > owner.messageCount ){
				owner.messageCount += 1;
				if ( setText[owner.messageCount].IndexOf("[open") != -1 ){
					break ;
				}
				if ( setText [ owner.messageCount ].IndexOf ( "[no-open" ) != -1 ) {//不插入
					break ;
				}
				
			}
			yield break;
			
		}
		
		// This is a timed pause: "[yield:3]" waits 3 seconds. The value goes through parseInt
		// before WaitForSeconds receives it.
		if ( line.IndexOf("[yield:") != -1 ) {//yield:90
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			
			// iventWait and rockFlg stay true for the whole wait, so any call made during the
			// pause returns at once. With no Collider under the message window, only these flags
			// are held.
			if ( !owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) ) ) {
				owner.iventWait = true;
				rockFlg = true;
				yield return new WaitForSeconds (UnityScript.Lang.UnityBuiltins.parseInt(tagValue)) ;
				owner.iventWait = false;
				rockFlg = false;
			}else{
				// When a Collider exists, the window's first child Collider and its UISprite are
				// turned off for the pause and turned back on afterwards.
				owner.iventWait = true;
				rockFlg = true;
				( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
				( ( (UISprite) (owner.objMsgWindow.GetComponentInChildren ( typeof ( UISprite ) )) ) .enabled ) = false ;
				yield return new WaitForSeconds (UnityScript.Lang.UnityBuiltins.parseInt(tagValue)) ;
				owner.iventWait = false;
				rockFlg = false;
				( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = true ;
				( ( (UISprite) (owner.objMsgWindow.GetComponentInChildren ( typeof ( UISprite ) )) ) .enabled ) = true ;
			}
			
			// The cursor moves only after the wait ends. Until then it still points at this
			// [yield] line.
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[loveFlg++]") != -1 ) {
			// Counter tags change data and use up one entry. [storyFlg++] raises the value that
			// the [open] and [no-open] headers compare against.
			data.loveFlg = (data.loveFlg + 1);
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[storyFlg++]") != -1 ) {
			data.storyFlg = (data.storyFlg + 1);
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[storyFlg:") != -1 ) {
			//storyFlg
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			
			// This raises storyFlg to the given value but never lowers it. With storyFlg 5,
			// "[storyFlg:3]" leaves it at 5, and "[storyFlg:8]" makes it 8.
			if ( data.storyFlg <= UnityScript.Lang.UnityBuiltins.parseInt(tagValue) ) {
				
				data.storyFlg = UnityScript.Lang.UnityBuiltins.parseInt(tagValue);
			}
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[one-music:") != -1 ) {
			parts = line.Split(":"[0]);
			// [one-music] changes the track without touching homeMusic. "null" stops the music by
			// passing two null clips.
			nowMusic = parts[1].Substring(0,(int)parts[1].Length-1);
			if ( nowMusic == "null" ) {
				owner.StartCoroutine_Auto ( owner.PlayAudioClip ( null , null , owner.transform.position , 1 , true , false ) ) ;
				owner.messageCount += 1; 
				yield break;
			}else if ( nowMusic == "tower" ) {
				// Three names load a pair: the plain name goes into the music field and the name
				// with "2" added goes into clip. Any other name sets music to null and loads only
				// Music/<name> as the second argument.
				music = (AudioClip) Resources.Load ( "Music/tower" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/tower2" , typeof ( AudioClip ) ) ;
			}else if ( nowMusic == "k-sishou" ) {
				music = (AudioClip) Resources.Load ( "Music/k-sishou" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/k-sishou2" , typeof ( AudioClip ) ) ;
			}else if ( nowMusic == "kessen" ) {
				music = (AudioClip) Resources.Load ( "Music/kessen" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/kessen2" , typeof ( AudioClip ) ) ;
			}else{
				music = null ;
				clip = (AudioClip) Resources.Load ( "Music/"+ nowMusic , typeof ( AudioClip ) ) ;
			}
			owner.StartCoroutine_Auto (owner.PlayAudioClip (music, clip, owner.transform.position, 1f, true, false));
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[music:") != -1 ) {
			parts = line.Split(":"[0]);
			nowMusic = parts[1].Substring(0,(int)parts[1].Length-1);
			// [music] also stores the name in homeMusic. Because this first assignment comes
			// before the "null" check, stopping the music sets homeMusic to "null".
			homeMusic = nowMusic;//此处用来设置发呆模式和剧情里的背景音乐一致
			if ( nowMusic == "null" ) {
				owner.StartCoroutine_Auto ( owner.PlayAudioClip ( null , null , owner.transform.position , 1 , true , false ) ) ;
				owner.messageCount += 1; 
				yield break;
			}
			homeMusic = nowMusic;
			if ( nowMusic == "tower" ) {
				music = (AudioClip) Resources.Load ( "Music/tower" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/tower2" , typeof ( AudioClip ) ) ;
			}else if ( nowMusic == "k-sishou" ) {
				music = (AudioClip) Resources.Load ( "Music/k-sishou" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/k-sishou2" , typeof ( AudioClip ) ) ;
			}else if ( nowMusic == "kessen" ) {
				music = (AudioClip) Resources.Load ( "Music/kessen" , typeof ( AudioClip ) ) ;
				clip = (AudioClip) Resources.Load ( "Music/kessen2" , typeof ( AudioClip ) ) ;
			}else{
				music = null ;
				clip = (AudioClip) Resources.Load ( "Music/"+ nowMusic , typeof ( AudioClip ) ) ;
			}
			owner.StartCoroutine_Auto (owner.PlayAudioClip (music, clip, owner.transform.position, 1f, true, false));
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[fog:false") != -1 ) {
			
			// Fog is switched through the global RenderSettings, so it affects the whole scene.
			RenderSettings.fog = false ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[fog:true") != -1 ) {
			
			RenderSettings.fog = true ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[se:") != -1 ) {
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			// A sound effect is loaded from Sound/<name>. Its last two PlayAudioClip arguments are
			// false and true, the reverse of the music calls.
			SoundEffect = (AudioClip) Resources.Load ( "Sound/"+ tagValue , typeof ( AudioClip ) ) ;
			owner.StartCoroutine_Auto (owner.PlayAudioClip (SoundEffect, null, owner.transform.position, 1, false, true));
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[evSE:") != -1 ) {
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			// "[evSE:null]" clears nowEnvSE and fades envSound out. Any other name is passed to
			// PlayEnvSE.
			if ( tagValue == "null" ) {
				nowEnvSE = string.Empty ; 
				owner.StartCoroutine_Auto (owner.SoundFadeOut(owner.envSound));
			}else{
				owner.PlayEnvSE(tagValue) ;
			}
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[dam]") != -1 ) {
			
			// [dam] plays a fixed hit sound together with damage_yure on the event camera.
			SoundEffect = (AudioClip) Resources.Load ( "Sound/A5_04109" , typeof ( AudioClip ) ) ;
			owner.StartCoroutine_Auto (owner.PlayAudioClip (SoundEffect, null, owner.transform.position, 1f, false, true));
			objIventCamera.GetComponent<Animation>().Play ( "damage_yure" ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[yureloop]") != -1 ) {
			
			objIventCamera.GetComponent<Animation>().Play ( "Long_yure" ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[yurestop]") != -1 ) {
			
			// Calling Stop() with no name halts every clip on the camera's Animation, including
			// damage_yure as well as Long_yure.
			objIventCamera.GetComponent<Animation>().Stop () ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[wipeDestroy]") != -1 ) {
			
			owner.WipeDestroy();
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[noizeIdle]") != -1 ) {
			
			// NoizeIdle and NoizeInOut run as separate coroutines, and this call does not wait for
			// them.
			owner.StartCoroutine_Auto ( owner.NoizeIdle () );
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[noizeInOut]") != -1 ) {
			
			owner.StartCoroutine_Auto ( owner.NoizeInOut () );
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[fadeIn:") != -1 ) {
			parts = line.Split(":"[0]);
			// Fade tags parse their argument as a float and start the fade without waiting for it;
			// this call ends right away.
			owner.StartCoroutine_Auto ( owner.FadeIn ( UnityScript.Lang.UnityBuiltins.parseFloat(parts[1].Substring(0,(int)parts[1].Length-1)) ) ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[fadeOut:") != -1 ) {
			parts = line.Split(":"[0]);
			owner.StartCoroutine_Auto ( owner.FadeOut ( UnityScript.Lang.UnityBuiltins.parseFloat(parts[1].Substring(0,(int)parts[1].Length-1)) ) ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[whiteIn:") != -1 ) {
			parts = line.Split(":"[0]);
			owner.StartCoroutine_Auto ( owner.WhiteIn ( UnityScript.Lang.UnityBuiltins.parseFloat(parts[1].Substring(0,(int)parts[1].Length-1)) ) ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[whiteOut:") != -1 ) {
			parts = line.Split(":"[0]);
			owner.StartCoroutine_Auto ( owner.WhiteOut ( UnityScript.Lang.UnityBuiltins.parseFloat(parts[1].Substring(0,(int)parts[1].Length-1)) ) ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[opMsg_clear]") != -1 ) {
			// [opMsg_clear] empties the main operation label, [opMsg1] appends its text plus a
			// newline, and [opMsg2] replaces the sub label outright.
			owner.Lbl_OperetionMain.text = string.Empty ; 
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[opMsg1:") != -1 ) {
			parts = line.Split(":"[0]);
			owner.Lbl_OperetionMain.text = owner.Lbl_OperetionMain.text + parts[1].Substring(0,(int)parts[1].Length-1)+"\n";
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[opMsg2:") != -1 ) {
			parts = line.Split(":"[0]);
			owner.Lbl_OperetionSub.text = parts[1].Substring(0,(int)parts[1].Length-1);
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[operation-window]") != -1 ) {//调查窗口，出现
			// The operation window is shown and hidden by its scale, not by deactivating it. The
			// message window is handled the same way throughout.
			owner.objOperetionWindow.transform.localScale = new Vector3 ( 1 , 1 , 0 ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[operation-window-close]") != -1 ) {//调查窗口，消失
			owner.objOperetionWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[タマキ") != -1 ) {
			// For this speaker the expression after ':' picks the texture, and ":Angry" also picks
			// a different material. With no listed expression, the material and texture stay as
			// they were.
			if ( line.IndexOf(":Normal") != -1  ){
				texture.material = owner.faceIcon [ 27 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki00" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Smile") != -1  ){
				texture.material = owner.faceIcon [ 27 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki01" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Angry") != -1  ){
				texture.material = owner.faceIcon [ 28 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki02" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Fall") != -1  ){
				texture.material = owner.faceIcon [ 27 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki03" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Safe") != -1  ){
				texture.material = owner.faceIcon [ 27 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki04" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Sad") != -1  ){
				texture.material = owner.faceIcon [ 27 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Tamaki05" , typeof ( Texture2D ) ) ;
			}
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
		}else if ( line.IndexOf("[うんこ竜") != -1 ) {
			texture.material = owner.faceIcon [ 0 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ソラ２") != -1 ) {
			// Numbered names are tested before their base name because matching uses substrings.
			// "[ソラ２" also contains "[ソラ", so reversing the order would give it faceIcon[1].
			texture.material = owner.faceIcon [ 18 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ソラ") != -1 ) {
			texture.material = owner.faceIcon [ 1 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ミサキ") != -1 ) {
			texture.material = owner.faceIcon [ 44 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[エンマ") != -1 ) {
			texture.material = owner.faceIcon [ 12 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ヤマ２") != -1 ) {
			texture.material = owner.faceIcon [ 7 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ヤマ") != -1 ) {
			texture.material = owner.faceIcon [ 2 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[リヴァイア") != -1 ) {
			texture.material = owner.faceIcon [ 14 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ホノオ２") != -1 ) {
			texture.material = owner.faceIcon [ 8 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ホノオ") != -1 ) {
			texture.material = owner.faceIcon [ 3 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ガオウ") != -1 ) {
			texture.material = owner.faceIcon [ 42 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[街人３") != -1 ) {
			texture.material = owner.faceIcon [ 39 ];
			texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/TownPeople2" , typeof ( Texture2D ) ) ;
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[街人２") != -1 ) {
			texture.material = owner.faceIcon [ 40 ];
			texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/TownPeople3" , typeof ( Texture2D ) ) ;
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[街人") != -1 ) {
			texture.material = owner.faceIcon [ 32 ];
			texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/TownPeople" , typeof ( Texture2D ) ) ;
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[街竜２") != -1 ) {
			texture.material = owner.faceIcon [ 9 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[街竜") != -1 ) {
			texture.material = owner.faceIcon [ 37 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[竜医２") != -1 ) {
			texture.material = owner.faceIcon [ 36 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[竜医") != -1 ) {
			texture.material = owner.faceIcon [ 35 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ヌマ") != -1 ) {
			texture.material = owner.faceIcon [ 4 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[イバラ") != -1 ) {
			texture.material = owner.faceIcon [ 5 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ラギアル") != -1 ) {
			texture.material = owner.faceIcon [ 43 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[セイジ") != -1 ) {
			texture.material = owner.faceIcon [ 23 ];
			// ":Insanity2" also contains ":Insanity", so both checks run: Seiji03 is loaded first
			// and then replaced by Seiji04.
			if ( line.IndexOf(":Normal") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Seiji00" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Smile") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Seiji01" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Fall") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Seiji02" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Insanity") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Seiji03" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Insanity2") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Seiji04" , typeof ( Texture2D ) ) ;
			}
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[セト") != -1 ) {
			// faceIcon[24] is set first, and only ":Fall" switches it to faceIcon[25].
			texture.material = owner.faceIcon [ 24 ];
			
			if ( line.IndexOf(":Normal") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/seto1" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Smile") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/seto2" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Fall") != -1  ){
				texture.material = owner.faceIcon [ 25 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/seto3" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Pain") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/seto4" , typeof ( Texture2D ) ) ;
			}
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[レギオン") != -1 ) {
			// faceIcon[33] is the default; ":Pain" and ":Dragon" replace it, and ":Dragon" also
			// loads Dragon19 in place of a regi texture.
			texture.material = owner.faceIcon [ 33 ];
			if ( line.IndexOf(":Normal") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/regi1" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Smile") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/regi2" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Fall") != -1  ){
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/regi3" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Pain") != -1  ){
				texture.material = owner.faceIcon [ 34 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/regi4" , typeof ( Texture2D ) ) ;
			}
			if ( line.IndexOf(":Dragon") != -1  ){
				texture.material = owner.faceIcon [ 19 ];
				texture.mainTexture = (Texture2D) Resources.Load ( "CharCG/Dragon19" , typeof ( Texture2D ) ) ;
			}
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[カワラケ４") != -1 ) {
			// The numbered variants are checked in the order 4, 3, 2, before the base name.
			texture.material = owner.faceIcon [ 17 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[カワラケ３") != -1 ) {
			texture.material = owner.faceIcon [ 15 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[カワラケ２") != -1 ) {
			texture.material = owner.faceIcon [ 11 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[カワラケ") != -1 ) {
			texture.material = owner.faceIcon [ 6 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[野郎ども") != -1 ) {
			texture.material = owner.faceIcon [ 22 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[受付嬢") != -1 ) {
			texture.material = owner.faceIcon [ 30 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[医師団") != -1 ) {
			texture.material = owner.faceIcon [ 26 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[局長") != -1 ) {
			texture.material = owner.faceIcon [ 31 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[警備竜") != -1 ) {
			texture.material = owner.faceIcon [ 10 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[サクラ") != -1 ) {
			texture.material = owner.faceIcon [ 13 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[防衛くん") != -1 ) {
			texture.material = owner.faceIcon [ 16 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[ニエル") != -1 ) {
			texture.material = owner.faceIcon [ 21 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[研究者") != -1 ) {
			texture.material = owner.faceIcon [ 38 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[元さん") != -1 ) {
			texture.material = owner.faceIcon [ 29 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[システム") != -1 ) {
			// faceIcon[20] is the same material used when a block opens and by [window:true].
			texture.material = owner.faceIcon [ 20 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[battle:") != -1 ) {
			parts = line.Split(":"[0]);
			// The id keeps its full value in data.mon_ID, while MonsterDataSet gets it with the
			// hundreds bucket removed: 312 gives 12, 450 gives 50, 99 gives 99. Ids of 500 and up
			// only lose 400, so 520 gives 120.
			data.mon_ID = UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1)) ;
			if ( data.mon_ID >=400 ){
				owner.MonsterDataSet ( data.mon_ID - 400 ) ;
			}else if ( data.mon_ID >=300 ){
				owner.MonsterDataSet ( data.mon_ID - 300 ) ;
			}else if ( data.mon_ID >=200 ){
				owner.MonsterDataSet ( data.mon_ID - 200 ) ;
			}else if ( data.mon_ID >=100 ){
				owner.MonsterDataSet ( data.mon_ID - 100 ) ;
			}else{
				owner.MonsterDataSet ( data.mon_ID ) ;
			}
			// The event camera is hidden and tapping is restored before btnBattle_click starts.
			// The cursor advances only after that coroutine reaches its first yield.
			objIventCamera.SetActive(false);
			owner.gameObject.SendMessage ( "StartTap" ) ;
			owner.StartCoroutine_Auto ( owner.btnBattle_click () ) ;
			
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[map]") != -1 ) {//消息窗口去除，实行地点切换
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			(  (Animation) (owner.objMsgWindow.GetComponent ( typeof ( Animation ) ))  ) .Stop () ;
			// [map] hides the message window first: collider off, animation stopped, scaled to
			// 0.001. The cursor advances before the 0.41-second wait; rockFlg is held during it,
			// and Map_Init starts after MaskInOut has had that time.
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			owner.messageCount += 1; 
			rockFlg = true;
			owner.MaskInOut ();
			yield return new WaitForSeconds ( 0.41f) ;
			rockFlg = false;
			owner.StartCoroutine_Auto ( owner.Map_Init () ) ;
			
			yield break;
			
		}else if ( line.IndexOf("[ivent]") != -1 ) {
			// This resets the reader: the cursor goes to 0, iventWait and storyStopflg are
			// cleared, the text is emptied and the window is hidden. The cursor does not step past
			// this tag, so the next call starts from the first entry.
			owner.messageCount = 0;
			owner.iventWait = false;
			owner.storyStopflg = false;
			msgType.clearText();
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			
			yield break;
			
		}else if ( line.IndexOf("[map:") != -1 ) {
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			(  (Animation) (owner.objMsgWindow.GetComponent ( typeof ( Animation ) ))  ) .Stop () ;
			// [map:N] works like [map] with a 0.3-second hold. FadeOut gets N as an integer and
			// Map_Init starts right after it, so both run together.
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			owner.messageCount += 1; 
			rockFlg = true;
			yield return new WaitForSeconds ( 0.3f );
			rockFlg = false;
			owner.StartCoroutine_Auto (owner.FadeOut ( UnityScript.Lang.UnityBuiltins.parseInt(tagValue))) ;
			owner.StartCoroutine_Auto ( owner.Map_Init () ) ;
			
			yield break;
			
		}else if ( line.IndexOf("[home") != -1 ) {
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			(  (Animation) (owner.objMsgWindow.GetComponent ( typeof ( Animation ) ))  ) .Stop () ;
			// This matches any tag that starts with lowercase "[home"; "[HomeBG" does not match.
			// It ends without yield break and reaches the end of the method, which has the same
			// effect.
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			owner.messageCount += 1; 
			owner.StartCoroutine_Auto ( owner.MapBack () ) ;
			
			
		}else if ( line.IndexOf("[0]") != -1 ) {
			// [0], [1], [2] and [res-window-close] are markers that only advance the cursor.
			// [res-window-close] is also where [exit] stops.
			owner.messageCount += 1;
		}else if ( line.IndexOf("[1]") != -1 ) {
			owner.messageCount += 1; 
		}else if ( line.IndexOf("[2]") != -1 ) {
			owner.messageCount += 1; 
		}else if ( line.IndexOf("[res-window-close]") != -1 ) {//跳过，用于匹配
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[exit]") != -1 ) {
			// This skips to the next line containing "[res-window-close]" and leaves the cursor on
			// it, so the next call steps over that marker. A later marker line is required,
			// because the loop checks for nothing else.
			while ( true ){
				owner.messageCount += 1;
				if ( setText[owner.messageCount].IndexOf("[res-window-close]") != -1 ){
					break ;
				}
			}
			
		}else if ( line.IndexOf("[res-window]") != -1 ) {//选项的开始
			// This starts a choice. iventWait stops further reads, selectStopflg is set, the info
			// text is hidden, and the message window's collider and sprite are turned off while
			// the choice window is shown.
			owner.iventWait = true;
			selectStopflg = true;
			owner.objMainInfo.SetActive(false);//文字消失
			SoundEffect = (AudioClip) Resources.Load ( "Sound/se9" , typeof ( AudioClip ) ) ;//选项显示音乐
			owner.StartCoroutine_Auto (owner.PlayAudioClip (SoundEffect, null, owner.transform.position, 1, false, true));
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			( ( (UISprite) (owner.objMsgWindow.GetComponentInChildren ( typeof ( UISprite ) )) ) .enabled ) = false ;
			objResWindow.transform.localScale = new Vector3 ( 1 , 1 , 1 ) ;
			owner.messageCount += 1; 
		}else if ( line.IndexOf("[res:1]") != -1 ) {
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			// Each [res:N] uses two entries: the tag and the label line after it. Only [res:1]
			// also turns off the message window's collider.
			owner.messageCount += 1; 
			// If the label line contains "none" anywhere, the option is hidden: its collider goes
			// off and its text is emptied. Otherwise the option becomes tappable, is tweened to
			// opaque white in 0.01 seconds and shows the line as written, with no placeholder
			// replacement.
			if  ( setText[owner.messageCount].IndexOf("none") != -1 ){
				( ( (Collider) (Lbl_Res1.GetComponent ( typeof ( Collider ) )) ) .enabled ) = false ;
				Lbl_Res1.text = string.Empty ;
			}else{
				( ( (Collider) (Lbl_Res1.GetComponent ( typeof ( Collider ) )) ) .enabled ) = true ;
				TweenColor.Begin ( Lbl_Res1.gameObject , 0.01f , new Color ( 1 , 1 , 1 , 1 ) );
				Lbl_Res1.text = setText[owner.messageCount];
			}
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[res:2]") != -1 ) {
			owner.messageCount += 1; 
			if  ( setText[owner.messageCount].IndexOf("none") != -1 ){
				( ( (Collider) (Lbl_Res2.GetComponent ( typeof ( Collider ) )) ) .enabled ) = false ;
				Lbl_Res2.text = string.Empty ;
			}else{
				( ( (Collider) (Lbl_Res2.GetComponent ( typeof ( Collider ) )) ) .enabled ) = true ;
				TweenColor.Begin ( Lbl_Res2.gameObject , 0.01f , new Color ( 1 , 1 , 1 , 1 ) );
				Lbl_Res2.text = setText[owner.messageCount];
			}
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[res:3]") != -1 ) {
			owner.messageCount += 1; 
			if  ( setText[owner.messageCount].IndexOf("none") != -1 ){
				( ( (Collider) (Lbl_Res3.GetComponent ( typeof ( Collider ) )) ) .enabled ) = false ;
				Lbl_Res3.text = string.Empty ;
			}else{
				( ( (Collider) (Lbl_Res3.GetComponent ( typeof ( Collider ) )) ) .enabled ) = true ;
				TweenColor.Begin ( Lbl_Res3.gameObject , 0.01f , new Color ( 1 , 1 , 1 , 1 ) );
				Lbl_Res3.text = setText[owner.messageCount];
			}
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[close]") != -1 ) {
			// [close] ends a dialogue block. It clears msgFlg and the text, hides the window,
			// sends StartTap and sets iventWait, so later calls return at once until iventWait is
			// cleared. The collider is turned off here only when the window object is inactive.
			if  ( !owner.objMsgWindow.activeSelf ){
				( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = false ;
			}
			owner.msgFlg = false ;
			msgType.clearText();
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			owner.gameObject.SendMessage ( "StartTap" ) ;
			owner.iventWait = true;
			owner.messageCount += 1;
			
			// A non-zero systemTextFlg means a system text was swapped in over the main script.
			// Closing restores orignalText and resumes at mainMsgCnt, replacing the counter value
			// set just above, with the main script's blocks open to be read again.
			if ( systemTextFlg != 0 ) {
				setText = orignalText;
				systemTextFlg = 0;
				owner.iventWait = true;
				owner.storyStopflg = false;
				owner.messageCount = owner.mainMsgCnt;
			}
			
		}else if ( line.IndexOf("[IventCam:") != -1 ) {
			parts = line.Split(":"[0]);
			// Only the exact value "true" turns the event camera on; any other value turns it off.
			if  ( parts[1].Substring(0,(int)parts[1].Length-1)=="true" ){
				objIventCamera.SetActive(true);
			}else{
				objIventCamera.SetActive(false);
			}
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[DataCopy:") != -1 ) {
			parts = line.Split(":"[0]);
			// This copies data.hpMax into hp, and data.at, data.df and data.speed into the
			// matching fields of clearboss[N]. N is parsed again for each field and gives the same
			// index every time.
			data.clearboss[UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1))].hp = data.hpMax;
			data.clearboss[UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1))].at = data.at;
			data.clearboss[UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1))].df = data.df;
			data.clearboss[UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1))].speed = data.speed;
			owner.messageCount += 1; 
			yield break;
			
		}else if ( line.IndexOf("[bgAnm:") != -1 ) {
			
			parts = line.Split(":"[0]);
			// This plays the animation clip named by the argument on eventBG's Animation.
			eventBG.GetComponent<Animation>().Play(parts[1].Substring(0,(int)parts[1].Length-1));
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[bg:") != -1 ) {
			
			parts = line.Split(":"[0]);
			// The old background is destroyed before the BG/<name> prefab is instantiated into
			// eventBG. Destroy with a delay of 0 removes the old one at the end of the frame, so
			// both exist briefly.
			if ( eventBG ){
				UnityEngine.Object.Destroy ( eventBG , 0f ) ;
			}
			eventBG = (GameObject)UnityEngine.Object.Instantiate ( (GameObject) Resources.Load ( "BG/"+parts[1].Substring(0,(int)parts[1].Length-1) , typeof ( GameObject ) ) ) ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[bgDestroy") != -1 ) {
			
			// eventBG keeps its reference after Destroy. Once the object is gone, Unity's null
			// comparison makes this check and the one in [bg:] false.
			if ( eventBG ){
				UnityEngine.Object.Destroy ( eventBG , 0f ) ;
			}
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[SystemButton:false") != -1 ) {
			// These three event buttons are always switched together.
			owner.objIventBackBtn.SetActive ( false);
			owner.objIventInfoBtn.SetActive ( false);
			owner.objIventTweetBtn.SetActive ( false);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[SystemButton:true") != -1 ) {
			owner.objIventBackBtn.SetActive ( true);
			owner.objIventInfoBtn.SetActive ( true);
			owner.objIventTweetBtn.SetActive ( true);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[HomeBG:false") != -1 ) {//for home copy
			insBG.SetActive(false);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[HomeBG:true") != -1 ) {//for home copy
			insBG.SetActive(true);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[window:true") != -1 ) {
			// This reopens the message window empty, with the system face material on the
			// portrait.
			msgType.clearText();
			texture.material = owner.faceIcon [ 20 ];
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnDisable");
			UIPanel.Find (texture.transform).gameObject.SendMessage("OnEnable");
			owner.objMsgWindow.transform.localScale = new Vector3 ( 1 , 1 , 1 ) ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[window:false") != -1 ) {
			owner.objMsgWindow.transform.localScale = new Vector3 ( 0.001f , 0.001f , 0.001f ) ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[sex=") != -1 ) {
			
			// Assignment tags split on '=', so their values may contain ':'. [sex=N] sets the
			// index used for sexName and sexYobi, and [yourName=], [dragonName=] and [word=] set
			// the texts that replace the you, dragonName and word placeholders.
			parts = line.Split("="[0]);
			data.sex = UnityScript.Lang.UnityBuiltins.parseInt(parts[1].Substring(0,(int)parts[1].Length-1));
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[yourName=") != -1 ) {
			
			parts = line.Split("="[0]);
			data.yourName = parts[1].Substring(0,(int)parts[1].Length-1);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[dragonName=") != -1 ) {
			
			parts = line.Split("="[0]);
			data.dragonName = parts[1].Substring(0,(int)parts[1].Length-1);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[word=") != -1 ) {
			
			parts = line.Split("="[0]);
			data.word = parts[1].Substring(0,(int)parts[1].Length-1);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[infoWindow:false") != -1 ) {
			// This tag must come before "[infoWindow:", which would also match it.
			owner.objMainInfo.SetActive(false);
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[infoWindow:") != -1 ) {
			
			parts = line.Split(":"[0]);
			owner.objMainInfo.SetActive(true);
			owner.LblMainInfo.text = parts[1].Substring(0,(int)parts[1].Length-1);
			// Calling Reset and then Play(true) restarts both tweens from the beginning, so the
			// popup animates again even if it is already showing.
			scaleTween = owner.objMainInfo.GetComponent<TweenScale>();
			( ( scaleTween as UITweener ) ) .Reset () ;
			( ( scaleTween as UITweener ) ) .Play( true );
			alphaTween = owner.objMainInfo.GetComponent < TweenAlpha > ();
			( ( alphaTween as UITweener ) ) .Reset () ;
			( ( alphaTween as UITweener ) ) .Play(  true );
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[sleep:false") != -1 ) {
			
			// NeverSleep keeps the screen on; SystemSetting returns the timeout to the device
			// setting.
			Screen.sleepTimeout = SleepTimeout.NeverSleep ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[sleep:true") != -1 ) {
			
			Screen.sleepTimeout = SleepTimeout.SystemSetting ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[getitem:") != -1 ) {
			
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			// This adds one of item N with GetItem, then announces data.itemName[N] in the info
			// popup with a sound and the same tween restart as [infoWindow:].
			partIndex = UnityScript.Lang.UnityBuiltins.parseInt(tagValue);
			owner.GetItem ( partIndex , 1 ) ;
			owner.objMainInfo.SetActive(true);
			owner.LblMainInfo.text = data.itemName[partIndex]+"到手了！";
			SoundEffect = (AudioClip) Resources.Load ( "Sound/ironGet" , typeof ( AudioClip ) ) ;//提示音
			owner.StartCoroutine_Auto (owner.PlayAudioClip (SoundEffect, null, owner.transform.position, 1, false, true));
			scaleTween = owner.objMainInfo.GetComponent < TweenScale > ();
			( ( scaleTween as UITweener ) ) .Reset () ;
			( ( scaleTween as UITweener ) ) .Play( true );
			alphaTween = owner.objMainInfo.GetComponent < TweenAlpha > ();
			( ( alphaTween as UITweener ) ) .Reset () ;
			( ( alphaTween as UITweener ) ) .Play(  true );
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[setDragon") != -1 ) {
			// The old dragon is destroyed before DragonChange runs. The lines that follow read
			// insDragon, so they reparent it under FrameBackground and cache its Animation in
			// whatever object the field holds after that call.
			UnityEngine.Object.Destroy ( insDragon , 0f ) ;
			owner.DragonChange ();
			( ( ( insDragon.GetComponent<Transform>() as Transform ) ) .parent ) = (FrameBackground) ;
			anmDragon = ( ( insDragon.GetComponent<Animation>() as Animation ) ) ;
			unkoStopflg = false ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[window:shake") != -1 ) {
			( ( owner.objMsgWindow.GetComponent<Animation>()as Animation )  ) .Play ( "msgWindow_yure" ) ;
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("[button") != -1 ) {//btn0:true
			
			// The button index is the last character of the part before ':', so "[button2:false]"
			// gives 2, and only indices 0 to 9 can be reached. "false" turns the button's collider
			// off and fades its sprite to alpha 0.2 over 0.3 seconds; any other value turns it
			// back on and fades to opaque.
			parts = line.Split(":"[0]);
			tagValue = parts[1].Substring(0,(int)parts[1].Length-1);
			if ( tagValue == "false" ) {
				tagValue = parts[0].Substring((int)parts[0].Length-1,1);
				partIndex = UnityScript.Lang.UnityBuiltins.parseInt(tagValue);
				(  (Collider) (owner.objMainButton[partIndex].GetComponent ( typeof ( Collider ) ))  ) .enabled = false ;
				TweenColor.Begin ( ( owner.objMainButton[partIndex].GetComponentInChildren(typeof(UISprite))as UISprite ).gameObject , 0.3f , new Color ( 1 , 1 , 1 , 0.2f ) );
				
			}else{
				tagValue = parts[0].Substring((int)parts[0].Length-1,1);
				partIndex = UnityScript.Lang.UnityBuiltins.parseInt(tagValue);
				(  (Collider) (owner.objMainButton[partIndex].GetComponent ( typeof ( Collider ) ))  ) .enabled = true ;
				TweenColor.Begin ( ( owner.objMainButton[partIndex].GetComponentInChildren(typeof(UISprite))as UISprite ).gameObject , 0.3f , new Color ( 1 , 1 , 1 , 1 ) );
			}
			
			owner.messageCount += 1; 
			
		}else if ( line.IndexOf("//") != -1 ) {
			// A line containing "//" that gets this far is skipped as a script comment, even if it
			// is dialogue. Tags tested earlier in the chain take priority over it.
			owner.messageCount += 1; 
			
		}else {
			( ( (Collider) (owner.objMsgWindow.GetComponentInChildren ( typeof ( Collider ) )) ) .enabled ) = true ;
			
			// Placeholders are replaced in order: my, word, you, dragonName, yobi. Text inserted
			// by an earlier token is scanned by the later ones, and ordinary words containing
			// these letters are replaced too. A name or word is not searched again for its own
			// token, so a value holding it (for example "youko" for you) is inserted once.
			if  ( line.IndexOf("my") != -1 ){
				// Unlike the word, you and dragonName loops below, this loop searches from index 0
				// again after each replacement, instead of moving past the inserted text.
				while ( true ){
					partIndex = line.IndexOf("my");
					if  ( partIndex == -1 ){
						break ;
					}
					// data.sex selects the sexName entry. "my" is two characters long, so the rest
					// of the line resumes at partIndex+2.
					line = line.Substring(0,(int)partIndex)+data.sexName[data.sex]+line.Substring(partIndex+2,(int)line.Length-(partIndex+2));
				}
			}
			if  ( line.IndexOf("word") != -1 ){
				partIndex = 0;
				while ( true ){
					partIndex = line.IndexOf("word", partIndex);
					if  ( partIndex == -1 ){
						break ;
					}
					line = line.Substring(0,(int)partIndex)+data.word+line.Substring(partIndex+4,(int)line.Length-(partIndex+4));
					// Searching resumes after the inserted word. With word "hi", "Say word now"
					// becomes "Say hi now", and the next search starts at 6 and finds nothing.
					partIndex += data.word.Length;
				}
			}
			if  ( line.IndexOf("you") != -1 ){
				partIndex = 0;
				while ( true ){
					partIndex = line.IndexOf("you", partIndex);
					if  ( partIndex == -1 ){
						break ;
					}
					line = line.Substring(0,(int)partIndex)+data.yourName+line.Substring(partIndex+3,(int)line.Length-(partIndex+3));
					// With yourName "Ken", "you and you" first matches at 0 and becomes "Ken and
					// you". The search resumes at 3, matches at 8 and gives "Ken and Ken", then
					// resumes at 11 and stops.
					partIndex += data.yourName.Length;
				}
			}
			if  ( line.IndexOf("dragonName") != -1 ){
				partIndex = 0;
				while ( true ){
					partIndex = line.IndexOf("dragonName", partIndex);
					if  ( partIndex == -1 ){
						break ;
					}
					// The offset 10 is the length of "dragonName".
					line = line.Substring(0,(int)partIndex)+data.dragonName+line.Substring(partIndex+10,(int)line.Length-(partIndex+10));
					partIndex += data.dragonName.Length;
				}
			}
			if  ( line.IndexOf("yobi") != -1 ){
				while ( true ){
					partIndex = line.IndexOf("yobi");
					if  ( partIndex == -1 ){
						break ;
					}
					// This follows the same restart-from-zero pattern as the my loop, with the
					// sexYobi entry chosen by data.sex.
					line = line.Substring(0,(int)partIndex)+data.sexYobi[data.sex]+line.Substring(partIndex+4,(int)line.Length-(partIndex+4));
				}
			}
			
			// Only plain dialogue lines go through placeholder replacement; [res:N] labels and
			// [infoWindow:] text are shown as written.
			msgType.refreshText(line);
			
			owner.messageCount += 1;
			// Dialogue leaves iventWait set, so the next line is not read until iventWait is
			// cleared. The message window's collider was turned on at the start of this branch so
			// the window can be tapped.
			owner.iventWait = true;
		}
	}

}
