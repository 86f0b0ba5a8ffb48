/*
 * Drives the game's screen changes as Unity coroutines. These cover dimming reply choices and
 * jumping ahead in the script, returning home, opening, closing and cancelling the map, and
 * loading an event chapter's message script. Each routine is a generator class whose GetEnumerator
 * builds an enumerator, and that enumerator's MoveNext runs in two steps split by one yield, with
 * _state telling which step comes next. The routines share GameMain's static fields: rockFlg as a
 * lock against repeat taps, setText and orignalText as the script lines, and the msgType,
 * objResWindow and Lbl_Res slots that the home and event screens fill with their own windows.
 * Routines chain by starting each other through Owner.StartCoroutine, so the map routines end by
 * starting Map_Init, Ivent_Click or StartMain.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour {
	
	/// <summary>
	/// Produces the coroutine that ends a reply choice: it dims the three reply labels, moves
	/// messageCount to the next script line containing SearchText, then hides the reply window half
	/// a second later.
	/// </summary>
	[System.Serializable]
	internal sealed class ResMainGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		/// <summary>
		/// Text searched for in the setText lines; it is copied into each enumerator, so every run
		/// starts from the same value.
		/// </summary>
		internal string SearchText;
		
		/// <summary>
		/// Used for GameMain instance members; names used without Owner, such as setText or
		/// Lbl_Res1, must be static members, since a nested class has no implicit outer instance.
		/// </summary>
		internal GameMain Owner;
		
		public ResMainGenerator(string searchText, GameMain owner) {
			SearchText = searchText;
			Owner = owner;
		}
		
		/// <summary>
		/// Each call returns a fresh enumerator in its initial state, so the generator can be
		/// started again and each run keeps its own fields.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new ResMainEnumerator(SearchText, Owner);
		}
		
		[System.Serializable]
		internal sealed class ResMainEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal string SearchText;
			
			internal GameMain Owner;
			
			public ResMainEnumerator(string searchText, GameMain owner) {
				SearchText = searchText;
				Owner = owner;
			}

			/// <summary>
			/// State 1 means finished and state 2 resumes after the 0.5 s wait; any other state
			/// runs the opening step, which ends by yielding with state 2.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						// Shrinking the reply window to a thousandth of its size hides it without
						// deactivating it.
						objResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
						// YieldDefault marks the enumerator as finished, and returning false tells
						// Unity the coroutine is over.
						YieldDefault(1);
						return false;
				}
				// While fadeStopflg is set, the routine does nothing and leaves the labels and
				// messageCount untouched.
				if (fadeStopflg) {
					return false;
				}
				SoundEffect = (AudioClip)Resources.Load("Sound/se3", typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
				// Re-enables input on the message window before the reply labels lose theirs.
				Owner.objMsgWindow.GetComponentInChildren<Collider>().enabled = true;
				Owner.objMsgWindow.GetComponentInChildren<UISprite>().enabled = true;
				// Colliders are turned off only on labels that have one, so none of the three
				// replies can be tapped again.
				if (Lbl_Res1.GetComponentInChildren<Collider>()) {
					Lbl_Res1.GetComponentInChildren<Collider>().enabled = false;
				}
				if (Lbl_Res2.GetComponentInChildren<Collider>()) {
					Lbl_Res2.GetComponentInChildren<Collider>().enabled = false;
				}
				if (Lbl_Res3.GetComponentInChildren<Collider>()) {
					Lbl_Res3.GetComponentInChildren<Collider>().enabled = false;
				}
				// All three labels fade over 0.3 s to a dim, half-transparent blue-grey.
				TweenColor.Begin(Lbl_Res1.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
				TweenColor.Begin(Lbl_Res2.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
				TweenColor.Begin(Lbl_Res3.gameObject, 0.3f, new Color(0.2f, 0.3f, 0.4f, 0.5f));
				// Both pause flags are cleared before messageCount moves.
				Owner.iventWait = false;
				selectStopflg = false;
				// The scan starts at the current line and includes it; for example, with
				// messageCount 3 and SearchText only in setText[5], it stops at 5. The loop has no
				// bound of its own, so a matching line must exist at or after messageCount.
				while (setText[Owner.messageCount].IndexOf(SearchText) == -1) {
					Owner.messageCount = Owner.messageCount + 1;
				}
				// The reply window stays at full size during the 0.5 s wait and is shrunk on
				// resume.
				return Yield(2, new WaitForSeconds(0.5f));
			}
		}
	}
	
	/// <summary>
	/// Yields AsyncOperation, so Unity waits for the asset unload to finish before the home screen
	/// is built.
	/// </summary>
	[System.Serializable]
	internal sealed class HomeSceneGenerator : Boo.Lang.GenericGenerator<AsyncOperation> {
		
		internal GameMain Owner;
		
		public HomeSceneGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<AsyncOperation> GetEnumerator() {
			return new HomeSceneEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class HomeSceneEnumerator : Boo.Lang.GenericGeneratorEnumerator<AsyncOperation>, System.Collections.IEnumerator {
			
			/// <summary>
			/// The UITexture of the CharCG object, kept on the enumerator between steps and reset
			/// at the start.
			/// </summary>
			internal UITexture CharCGTexture;
			
			internal TweenScale ScaleTween;
			
			internal TweenAlpha AlphaTween;
			
			internal GameObject CharCGObject;
			
			internal int Index;
			
			internal System.DateTime StartTime;
			
			internal float Elapsed;
			
			internal GameMain Owner;
			
			public HomeSceneEnumerator(GameMain owner) {
				Owner = owner;
			}

			/// <summary>
			/// The first step saves and unloads; state 2 builds the home screen in ShowHome and
			/// finishes.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return ShowHome();
				}
				CharCGTexture = null;
				ScaleTween = null;
				AlphaTween = null;
				CharCGObject = null;
				Index = default(int);
				StartTime = default(System.DateTime);
				Elapsed = default(float);
				RenderSettings.fog = true;
				// Prefs are flushed and a backup save is written before assets are unloaded.
				PlayerPrefs.Save();
				data.OtherSaveFile("DragonDataBk");
				// Unity resumes this enumerator only after UnloadUnusedAssets completes.
				return Yield(2, Resources.UnloadUnusedAssets());
			}

			/// <summary>
			/// Builds the home screen after the unload. It tears down other screens, swaps the
			/// dragon at certain story points, points the shared message slots at the home windows,
			/// then saves and starts music. It returns false because the coroutine ends here.
			/// </summary>
			private bool ShowHome() {
				if (eventBG) {
					UnityEngine.Object.Destroy(eventBG);
				}
				// Home turns TapUnko on; ShowMap turns it off again.
				Owner.GetComponent<TapUnko>().enabled = true;
				Owner.objMoguraCamera.SetActive(false);
				Owner.objItemCameraBG.SetActive(false);
				Owner.objBattleCamera.SetActive(false);
				Owner.objMagicWindow.SetActive(false);
				Owner.objMapCamera.SetActive(false);
				Owner.objMapCamera2.SetActive(false);
				Owner.objIventCamera.SetActive(false);
				Owner.objMainInfo.SetActive(false);
				// The four main buttons start untappable.
				Owner.objMainButton[0].collider.enabled = false;
				Owner.objMainButton[1].collider.enabled = false;
				Owner.objMainButton[2].collider.enabled = false;
				Owner.objMainButton[3].collider.enabled = false;
				// For storyFlg 40, 41 or 570, the current dragon is replaced by the dragon5 model
				// (dragon5F when data.sex is not 0), plays its "down" clip, and unkoStopflg is
				// set.
				if (((data.storyFlg >= 40) 
							&& (data.storyFlg <= 41)) 
							|| (data.storyFlg == 570)) {
					UnityEngine.Object.Destroy(insDragon, 0f);
					if ((data.sex == 0)) {
						insDragon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Dragon/dragon5"));
					}
					else {
						insDragon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Dragon/dragon5F"));
					}
					// Attached under FrameBackground, so the new model follows that transform.
					insDragon.transform.parent = FrameBackground;
					anmDragon = insDragon.GetComponent<Animation>();
					anmDragon.Play("down");
					unkoStopflg = true;
				}
				// Requires an active object named CharCG, because the result is dereferenced
				// directly.
				CharCGTexture = GameObject.Find("CharCG").GetComponent<UITexture>();
				CharCGTexture.material = Owner.faceIcon[20];
				CharCGTexture.mainTexture = (Texture2D)Resources.Load("CharCG/null", typeof(Texture2D));
				// Re-runs the owning UIPanel's disable and enable handlers so it picks up the
				// changed material and texture.
				UIPanel.Find(CharCGTexture.transform).gameObject.SendMessage("OnDisable");
				UIPanel.Find(CharCGTexture.transform).gameObject.SendMessage("OnEnable");
				Owner.btnSoundEffects();
				Owner.StartCoroutine(Owner.ParamOutput());
				// From here, ResMain and any other reader of these static slots act on the home
				// windows; LoadIvent later points them at the event windows instead.
				msgType = Owner.homeTypeIvent;
				Owner.objMsgWindow = Owner.objHomeMsgWindow;
				objResWindow = Owner.objHomeResWindow;
				Lbl_Res1 = Owner.Lbl_HomeRes1;
				Lbl_Res2 = Owner.Lbl_HomeRes2;
				Lbl_Res3 = Owner.Lbl_HomeRes3;
				msgType.clearText();
				Owner.objMsgWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
				objResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
				Owner.objMsgWindow.GetComponentInChildren<Collider>().enabled = true;
				Owner.objMsgWindow.GetComponentInChildren<UISprite>().enabled = true;
				// tripTime is set to the current time only when empty, so an earlier value is
				// kept.
				if (string.IsNullOrEmpty(data.tripTime)) {
					data.tripTime = System.DateTime.Now.ToString();
				}
				Owner.OnApplicationPause(true);
				Owner.PlayEnvSE("home");
				Owner.storyStopflg = false;
				// HP refills only up to story point 40: storyFlg 40 both refills and swaps the
				// dragon, while 41 only swaps it.
				if ((data.storyFlg <= 40)) {
					data.hp = data.hpMax;
				}
				Owner.iventWait = false;
				Owner.messageCount = 0;
				data.DataSave();
				nowMusic = homeMusic;
				// At storyFlg 0 no home music starts, though nowMusic is still set.
				if ((data.storyFlg != 0)) {
					music = (AudioClip)Resources.Load(("Music/" + nowMusic), typeof(AudioClip));
					Owner.StartCoroutine(Owner.PlayAudioClip(null, music, Owner.transform.position, 1f, true, false));
				}
				YieldDefault(1);
				return false;
			}
		}
	}
	
	/// <summary>
	/// Opens the map from a button: it plays a confirm sound, runs the mask transition, waits 0.41
	/// s, then starts Map_Init.
	/// </summary>
	[System.Serializable]
	internal sealed class BiginMapGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public BiginMapGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new BiginMapEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class BiginMapEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal TweenScale ScaleTween;
			
			internal TweenAlpha AlphaTween;
			
			internal GameMain Owner;
			
			public BiginMapEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						rockFlg = false;
						Owner.StartCoroutine(Owner.Map_Init());
						YieldDefault(1);
						return false;
				}
				ScaleTween = null;
				AlphaTween = null;
				// A set rockFlg means another transition is in progress, so this tap is dropped.
				if (rockFlg) {
					return false;
				}
				SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
				// The lock is taken before the wait and released on resume, just before Map_Init
				// starts.
				rockFlg = true;
				Owner.MaskInOut();
				// The switch happens 0.41 s later, after MaskInOut has started.
				return Yield(2, new WaitForSeconds(0.41f));
			}
		}
	}
	
	/// <summary>
	/// Same flow as BiginMap, except that at story point 371 it shows system message 50 in place of
	/// the map.
	/// </summary>
	[System.Serializable]
	internal sealed class MapClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public MapClickGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new MapClickEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class MapClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal TweenScale ScaleTween;
			
			internal TweenAlpha AlphaTween;
			
			internal GameMain Owner;
			
			public MapClickEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						rockFlg = false;
						Owner.StartCoroutine(Owner.Map_Init());
						YieldDefault(1);
						return false;
				}
				ScaleTween = null;
				AlphaTween = null;
				if (rockFlg) {
					return false;
				}
				SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
				// At storyFlg 371 the map is not opened and rockFlg stays clear.
				if ((data.storyFlg == 371)) {
					// The main script state is saved only when no system message is already
					// showing. This keeps a second tap from overwriting the saved lines and
					// position with the system text.
					if ((systemTextFlg == 0)) {
						orignalText = setText;
						Owner.mainMsgCnt = Owner.messageCount;
						Owner.mainIventWait = Owner.iventWait;
					}
					systemTextFlg = 10050;
					Owner.messageCount = 0;
					Owner.iventWait = false;
					Owner.storyStopflg = false;
					Owner.Etc_massage(50);
					return false;
				}
				rockFlg = true;
				Owner.MaskInOut();
				return Yield(2, new WaitForSeconds(0.41f));
			}
		}
	}
	
	/// <summary>
	/// Switches from the root camera to the map cameras, yields once, then sets which map spots are
	/// visible for the current storyFlg.
	/// </summary>
	[System.Serializable]
	internal sealed class MapInitGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public MapInitGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new MapInitEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class MapInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			/// <summary>
			/// Loop counter over objMap; because it is a byte, the loop needs objMap to hold at
			/// most 255 entries.
			/// </summary>
			internal byte MapIndex;
			
			internal UITexture CharCGTexture;
			
			internal GameObject CharCGObject;
			
			internal GameMain Owner;
			
			public MapInitEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return ShowMap();
				}
				MapIndex = default(byte);
				CharCGTexture = null;
				CharCGObject = null;
				// Saves the script position and wait flag so MapCancel can restore them.
				Owner.mainMsgCnt = Owner.messageCount;
				Owner.mainIventWait = Owner.iventWait;
				Owner.msgFlg = false;
				selectStopflg = false;
				// Mode 5 and a zeroed mp are saved before the map is shown; MapCancel later sets
				// the mode back to 0.
				data.mp = 0;
				data.setMode = 5;
				data.setNumber = 0;
				data.DataSave();
				CharCGObject = GameObject.Find("CharCG");
				// The material is reset only when a CharCG object is found.
				if (CharCGObject) {
					CharCGTexture = CharCGObject.GetComponent<UITexture>();
					CharCGTexture.material = Owner.faceIcon[20];
					UIPanel.Find(CharCGTexture.transform).gameObject.SendMessage("OnDisable");
					UIPanel.Find(CharCGTexture.transform).gameObject.SendMessage("OnEnable");
				}
				Owner.objRootCamera.SetActive(false);
				Owner.objMapCamera.SetActive(true);
				Owner.objMapCamera2.SetActive(true);
				// A zero-second wait still suspends the coroutine, so ShowMap runs on a later
				// frame, after the camera switch.
				return Yield(2, new WaitForSeconds(0f));
			}

			/// <summary>
			/// Turns on every map spot from index 1 up, then hides spots by storyFlg range. The
			/// checks run in order, so a later match overrides an earlier one.
			/// </summary>
			private bool ShowMap() {
				Owner.objMapWindow.SetActive(false);
				RenderSettings.fog = true;
				if ((data.storyFlg >= 590)) {
					Owner.anmMap.Play("work");
				}
				Owner.GetComponent<TapUnko>().enabled = false;
				Owner.btnSoundEffects();
				MapIndex = 1;
				// Index 0 is left as it is.
				while (MapIndex < Owner.objMap.Length) {
					Owner.objMap[MapIndex].SetActive(true);
					MapIndex++;
				}
				// The barn event marker is shown only for storyFlg 91 to 120.
				Owner.objmapIventBarn.SetActive(false);
				if (((data.storyFlg >= 91) 
							&& (data.storyFlg <= 120))) {
					Owner.objmapIventBarn.SetActive(true);
				}
				// For example, storyFlg 100 leaves spots 1 to 5 shown and hides spots 6 to 12.
				if ((data.storyFlg < 7)) {
					Owner.objMap[2].SetActive(false);
				}
				if ((data.storyFlg < 9)) {
					Owner.objMap[3].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 760))) {
					Owner.objMap[3].SetActive(false);
				}
				if ((data.storyFlg < 35)) {
					Owner.objMap[4].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 730))) {
					Owner.objMap[4].SetActive(false);
				}
				if ((data.storyFlg < 50)) {
					Owner.objMap[5].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 840))) {
					Owner.objMap[5].SetActive(false);
				}
				// Together with the next check, spot 6 is hidden for every storyFlg from 91 up to
				// 739.
				if (((data.storyFlg >= 91) 
							&& (data.storyFlg <= 720))) {
					Owner.objMap[6].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 740))) {
					Owner.objMap[6].SetActive(false);
				}
				if ((data.storyFlg < 110)) {
					Owner.objMap[7].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 780))) {
					Owner.objMap[7].SetActive(false);
				}
				if ((data.storyFlg < 120)) {
					Owner.objMap[8].SetActive(false);
				}
				if ((data.storyFlg < 310)) {
					Owner.objMap[9].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 999))) {
					Owner.objMap[9].SetActive(false);
				}
				if ((data.storyFlg < 430)) {
					Owner.objMap[10].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 820))) {
					Owner.objMap[10].SetActive(false);
				}
				// For spot 11, storyFlg 655 is hidden by this check and shown by the next; 900 is
				// hidden by the 720–999 check and shown again by the check for 850 and up; 500
				// stays shown.
				if (((data.storyFlg < 450) 
							|| (data.storyFlg > 560))) {
					Owner.objMap[11].SetActive(false);
				}
				if (((data.storyFlg >= 650) 
							&& (data.storyFlg <= 660))) {
					Owner.objMap[11].SetActive(true);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 999))) {
					Owner.objMap[11].SetActive(false);
				}
				if ((data.storyFlg >= 850)) {
					Owner.objMap[11].SetActive(true);
				}
				if ((data.storyFlg < 600)) {
					Owner.objMap[12].SetActive(false);
				}
				if (((data.storyFlg >= 720) 
							&& (data.storyFlg < 800))) {
					Owner.objMap[12].SetActive(false);
				}
				// The map plays the home track too, plus the wave ambience.
				nowMusic = homeMusic;
				music = (AudioClip)Resources.Load(("Music/" + nowMusic), typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(null, music, Owner.transform.position, 1f, true, false));
				Owner.PlayEnvSE("wave");
				YieldDefault(1);
				return false;
			}
		}
	}
	
	/// <summary>
	/// Leaves the map for an event. After the 0.41 s transition, it fades out over 2.5 s, hides the
	/// map window and cameras, releases rockFlg and starts Ivent_Click.
	/// </summary>
	[System.Serializable]
	internal sealed class MapCloseGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public MapCloseGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new MapCloseEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class MapCloseEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal GameMain Owner;
			
			public MapCloseEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						Owner.StartCoroutine(Owner.FadeOut(2.5f));
						Owner.objMapWindow.SetActive(false);
						Owner.objMapCamera.SetActive(false);
						Owner.objMapCamera2.SetActive(false);
						rockFlg = false;
						Owner.StartCoroutine(Owner.Ivent_Click());
						YieldDefault(1);
						return false;
				}
				if (rockFlg) {
					return false;
				}
				rockFlg = true;
				SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
				Owner.MaskInOut();
				return Yield(2, new WaitForSeconds(0.41f));
			}
		}
	}
	
	/// <summary>
	/// Returns from the map to the main screen by restoring the script state saved earlier and
	/// restarting StartMain.
	/// </summary>
	[System.Serializable]
	internal sealed class MapCancelGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public MapCancelGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new MapCancelEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class MapCancelEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal GameMain Owner;
			
			public MapCancelEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						rockFlg = false;
						Owner.objRootCamera.SetActive(true);
						Owner.objMapCamera.SetActive(false);
						Owner.objMapCamera2.SetActive(false);
						SoundEffect = (AudioClip)Resources.Load("Sound/door", typeof(AudioClip));
						Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
						// Restores the lines saved in orignalText, plus the position and wait flag
						// saved in mainMsgCnt and mainIventWait.
						setText = orignalText;
						Owner.messageCount = Owner.mainMsgCnt;
						Owner.iventWait = Owner.mainIventWait;
						// mainSceneflg and the save mode are reset before StartMain runs.
						mainSceneflg = false;
						data.setMode = 0;
						data.setNumber = 0;
						Owner.StartCoroutine(Owner.StartMain());
						YieldDefault(1);
						return false;
				}
				// Unlike the other map routines, this one takes rockFlg without checking it first,
				// so it runs even while another transition holds the lock.
				rockFlg = true;
				SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
				Owner.StartCoroutine(Owner.PlayAudioClip(SoundEffect, null, Owner.transform.position, 1f, false, true));
				Owner.MaskInOut();
				return Yield(2, new WaitForSeconds(0.41f));
			}
		}
	}
	
	/// <summary>
	/// Loads an event chapter. It replaces the backdrop, waits 0.41 s, then points the shared
	/// message slots at the event windows and splits the chapter script chosen by data.count.
	/// </summary>
	[System.Serializable]
	internal sealed class IventLoadGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		internal GameMain Owner;
		
		public IventLoadGenerator(GameMain owner) {
			Owner = owner;
		}
		
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new IventLoadEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed class IventLoadEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal TextAsset MessageAsset;
			
			internal int ChapterIndex;
			
			internal GameMain Owner;
			
			public IventLoadEnumerator(GameMain owner) {
				Owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return LoadIvent();
				}
				MessageAsset = null;
				// Count 11 is handed to btnIventBack_Click, and nothing is loaded or locked.
				if ((data.count == 11)) {
					Owner.StartCoroutine(Owner.btnIventBack_Click());
					return false;
				}
				rockFlg = true;
				if (eventBG) {
					UnityEngine.Object.Destroy(eventBG);
				}
				// A new BG/null backdrop replaces any previous one; ShowHome destroys it on the
				// way home.
				eventBG = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BG/null", typeof(GameObject)));
				Owner.objBattleCamera.SetActive(false);
				return Yield(2, new WaitForSeconds(0.41f));
			}

			private bool LoadIvent() {
				Owner.storyStopflg = false;
				// systemTextFlg is cleared first, so the check below passes and stores 0 and false
				// as the saved position and wait flag.
				systemTextFlg = 0;
				Owner.messageCount = 0;
				Owner.iventWait = false;
				msgType = Owner.msgTypeIvent;
				Owner.objMsgWindow = Owner.objIventMsgWindow;
				objResWindow = Owner.objIventResWindow;
				Owner.objRootCamera.SetActive(false);
				Owner.objIventCamera.SetActive(true);
				Owner.objIventMsgWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
				Lbl_Res1 = Owner.Lbl_IventRes1;
				Lbl_Res2 = Owner.Lbl_IventRes2;
				Lbl_Res3 = Owner.Lbl_IventRes3;
				objResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
				Owner.objMsgWindow.GetComponentInChildren<Collider>().enabled = true;
				Owner.objMsgWindow.GetComponentInChildren<UISprite>().enabled = true;
				msgType.clearText();
				// Mode 6 is set but not saved in this routine.
				data.setMode = 6;
				Owner.objOperetionWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
				Owner.btnSoundEffects();
				if ((systemTextFlg == 0)) {
					Owner.mainMsgCnt = Owner.messageCount;
					Owner.mainIventWait = Owner.iventWait;
				}
				// data.count picks the chapter file from 0 to 10; any other value leaves
				// MessageAsset null, and the Split below then throws.
				ChapterIndex = data.count;
				if ((ChapterIndex == 0)) {
					MessageAsset = LoadDocument("Document/IventMsg");
				}
				else if ((ChapterIndex == 1)) {
					MessageAsset = LoadDocument("Document/MsgMinato");
				}
				else if ((ChapterIndex == 2)) {
					MessageAsset = LoadDocument("Document/MsgLighthouse");
				}
				else if ((ChapterIndex == 3)) {
					MessageAsset = LoadDocument("Document/MsgClinic");
				}
				else if ((ChapterIndex == 4)) {
					MessageAsset = LoadDocument("Document/MsgLibrary");
				}
				else if ((ChapterIndex == 5)) {
					MessageAsset = LoadDocument("Document/MsgWindGeneration");
				}
				else if ((ChapterIndex == 6)) {
					MessageAsset = LoadDocument("Document/MsgCave");
				}
				else if ((ChapterIndex == 7)) {
					MessageAsset = LoadDocument("Document/MsgHoden");
				}
				else if ((ChapterIndex == 8)) {
					MessageAsset = LoadDocument("Document/RuinsShip");
				}
				else if ((ChapterIndex == 9)) {
					MessageAsset = LoadDocument("Document/Arena");
				}
				else if ((ChapterIndex == 10)) {
					MessageAsset = LoadDocument("Document/MsgLast");
				}
				// Lines are split on ';' with empty entries kept, so "a;b;" gives three entries,
				// the last one empty.
				setText = MessageAsset.text.Split(new char[] {';'});
				// The lock taken in the first step is released once the script is in place.
				rockFlg = false;
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Returns a clone of the loaded asset via Object.Instantiate; a bad path makes
			/// Resources.Load return null, and Instantiate then throws.
			/// </summary>
			private static TextAsset LoadDocument(string path) {
				return (TextAsset)UnityEngine.Object.Instantiate(Resources.Load(path, typeof(TextAsset)));
			}
		}
	}
	
	[System.Serializable]
	internal sealed partial class BtnIventBackClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
		
		/// <summary>
		/// The GameMain instance handed to each enumerator this generator creates.
		/// </summary>
		internal GameMain Owner;
		
		public BtnIventBackClickGenerator(GameMain owner) {
			Owner = owner;
		}
		
		/// <summary>
		/// Each call gives a new enumerator bound to the same owner.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
			return new BtnIventBackClickEnumerator(Owner);
		}
		
		[System.Serializable]
		internal sealed partial class BtnIventBackClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			
			internal GameMain Owner;
			
			public BtnIventBackClickEnumerator(GameMain owner) {
				Owner = owner;
			}
		}
	}
}
