/*
 * Drives screen transitions, audio changes and inventory bookkeeping on one game screen. The fade
 * coroutines share efObj as the one overlay parented under objEffectCamera, and they raise rockFlg
 * and fadeStopflg while they run. NoizeIdle and NoizeInOut wait until that overlay is gone before
 * making their own. PlayAudioClip plays either a throwaway one-shot or two-part music on this
 * object's first two AudioSources, using fadeMusicflg as a lock and fadeTim2 as the signal that
 * AudioFadeOut has finished. The item methods treat data.item and data.itemKazu as parallel arrays
 * in which a count of 0 marks an empty slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// Steps panelMain's alpha down 0.75, 0.5, 0.25, 0 at 0.05 s intervals, then spawns the change
	/// effect, swaps the dragon model and finally restores the panel, about 3.65 s in all.
	/// </summary>
	public virtual IEnumerator DragonChangeEffects()
	{
		GameObject dragonEF = null;
		objItemCameraBG.SetActive(false);
		panelMain.alpha = 0.75f;
		yield return new WaitForSeconds(0.05f);
		panelMain.alpha = 0.5f;
		yield return new WaitForSeconds(0.05f);
		panelMain.alpha = 0.25f;
		yield return new WaitForSeconds(0.05f);
		panelMain.alpha = (float)0;
		yield return new WaitForSeconds(0.5f);
		dragonEF = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Effect/DragonChange", typeof(GameObject)));
		yield return new WaitForSeconds((float)1);
		SoundEffect = (AudioClip)Resources.Load("Sound/kaifuku", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, base.transform.position, (float)1, false, true));
        // Destroy only takes effect at the end of the frame, and DragonChange then overwrites
        // insDragon. Doing it in this order means the old model is removed and the new one is
        // parented on the next line; swapped, the new model would be destroyed.
        UnityEngine.Object.Destroy(insDragon,0);
		DragonChange();
		insDragon.transform.parent = FrameBackground;
		yield return new WaitForSeconds((float)2);
		objItemCameraBG.SetActive(true);
		panelMain.alpha = (float)1;
		SoundEffect = (AudioClip)Resources.Load("Music/The-Win_F", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, base.transform.position, (float)1, false, true));
	}

	/// <summary>
	/// Adds each stat bonus for the given id when flg is true and subtracts the same amounts when
	/// false, so a true call followed by a false call with the same id restores the stats. gains
	/// records the magnitudes per slot (0 hpMax, 1 at, 2 df, 3 speed) for the labels below.
	/// Example: id 21 with flg true gives df +10 and at +10, gains {0,10,10,0}, and only labels 1
	/// and 2 are shown.
	/// </summary>
	public virtual void Abilityp(bool flg, int id)
	{
		byte[] gains = new byte[4];
		switch (id)
		{
		case 0:
			data.at = data.at + ((!flg) ? (-3) : 3);
			gains[1] = 3;
			break;
		case 10:
			data.at = data.at + ((!flg) ? (-6) : 6);
			gains[1] = 6;
			break;
		case 20:
			data.at = data.at + ((!flg) ? (-7) : 7);
			gains[1] = 7;
			data.hpMax = data.hpMax + ((!flg) ? (-15) : 15);
			gains[0] = 15;
			break;
		case 1:
			data.df = data.df + ((!flg) ? (-5) : 5);
			gains[2] = 5;
			break;
		case 11:
			data.df = data.df + ((!flg) ? (-10) : 10);
			gains[2] = 10;
			break;
		case 21:
			data.df = data.df + ((!flg) ? (-10) : 10);
			gains[2] = 10;
			data.at = data.at + ((!flg) ? (-10) : 10);
			gains[1] = 10;
			break;
		case 2:
			data.speed = data.speed + ((!flg) ? (-5) : 5);
			gains[3] = 5;
			break;
		case 12:
			data.speed = data.speed + ((!flg) ? (-5) : 5);
			gains[3] = 5;
			data.df = data.df + ((!flg) ? (-5) : 5);
			gains[2] = 5;
			break;
		case 22:
			data.speed = data.speed + ((!flg) ? (-10) : 10);
			gains[3] = 10;
			data.df = data.df + ((!flg) ? (-10) : 10);
			gains[2] = 10;
			break;
		case 3:
			data.hpMax = data.hpMax + ((!flg) ? (-5) : 5);
			gains[0] = 5;
			break;
		case 13:
			data.hpMax = data.hpMax + ((!flg) ? (-10) : 10);
			gains[0] = 10;
			break;
		case 23:
			data.hpMax = data.hpMax + ((!flg) ? (-20) : 20);
			gains[0] = 20;
			break;
		case 4:
			data.at = data.at + ((!flg) ? (-2) : 2);
			gains[1] = 2;
			data.hpMax = data.hpMax + ((!flg) ? (-2) : 2);
			gains[0] = 2;
			break;
		case 14:
			data.at = data.at + ((!flg) ? (-4) : 4);
			gains[1] = 4;
			data.hpMax = data.hpMax + ((!flg) ? (-5) : 5);
			gains[0] = 5;
			break;
		case 24:
			data.at = data.at + ((!flg) ? (-5) : 5);
			gains[1] = 5;
			data.hpMax = data.hpMax + ((!flg) ? (-15) : 15);
			gains[0] = 15;
			break;
		// Ids 15, 25 and 6 are handled here; id 5 and any id not listed leave the stats unchanged,
		// so every label gets hidden.
		default:
			if (id != 5)
			{
				if (id == 15)
				{
					data.at = data.at + ((!flg) ? (-2) : 2);
					gains[1] = 2;
					data.hpMax = data.hpMax + ((!flg) ? (-2) : 2);
					gains[0] = 2;
					data.df = data.df + ((!flg) ? (-2) : 2);
					gains[2] = 2;
					data.speed = data.speed + ((!flg) ? (-3) : 3);
					gains[3] = 3;
				}
				else if (id == 25)
				{
					data.at = data.at + ((!flg) ? (-4) : 4);
					gains[1] = 4;
					data.hpMax = data.hpMax + ((!flg) ? (-5) : 5);
					gains[0] = 5;
					data.df = data.df + ((!flg) ? (-4) : 4);
					gains[2] = 4;
					data.speed = data.speed + ((!flg) ? (-5) : 5);
					gains[3] = 5;
				}
				else if (id == 6)
				{
					data.at = data.at + ((!flg) ? (-40) : 40);
					gains[1] = 40;
					data.hpMax = data.hpMax + ((!flg) ? (-20) : 20);
					gains[0] = 20;
					data.speed = data.speed + ((!flg) ? (-10) : 10);
					gains[3] = 10;
				}
			}
			break;
		}
		// Needs at least four entries in gradeUp. The label shows "+" and the magnitude whether
		// the bonus was added or removed.
		int i = 0;
		while (i < gains.Length)
		{
			if (gains[i] != 0)
			{
				gradeUp[i].SetActive(true);
				((UILabel)gradeUp[i].GetComponentInChildren(typeof(UILabel))).text = "+" + gains[i];
			}
			else
			{
				gradeUp[i].SetActive(false);
			}
			i++;
		}
	}

	/// <summary>
	/// Bubble-sorts the first itemListMax slots by item id, ascending when sortSwitch is true and
	/// descending otherwise, always swapping id and count together. A pair is only compared when
	/// slot j has a count above 0. Example, ascending, ids [5,2,9]: at i=0, j=2 leaves 9 in place
	/// and j=1 swaps, giving [2,5,9].
	/// </summary>
	public virtual void btnItemSort_Click()
	{
		int i = 0;
		for (; i < data.itemListMax - 1; i++)
		{
			int j = data.itemListMax - 1;
			while (j > i)
			{
				if (data.itemKazu[j] > 0)
				{
					if (sortSwitch)
					{
						if (data.item[j] < data.item[j - 1])
						{
							int temp = data.item[j];
							data.item[j] = data.item[j - 1];
							data.item[j - 1] = temp;
							temp = data.itemKazu[j];
							data.itemKazu[j] = data.itemKazu[j - 1];
							data.itemKazu[j - 1] = temp;
						}
					}
					else if (data.item[j] > data.item[j - 1])
					{
						int temp = data.item[j];
						data.item[j] = data.item[j - 1];
						data.item[j - 1] = temp;
						temp = data.itemKazu[j];
						data.itemKazu[j] = data.itemKazu[j - 1];
						data.itemKazu[j - 1] = temp;
					}
				}
                j--;
            }
        }
		// Flips the direction so the next click sorts the opposite way.
		if (sortSwitch)
		{
			sortSwitch = false;
		}
		else
		{
			sortSwitch = true;
		}
		StartCoroutine_Auto(btnAction_Click());
	}

	[Serializable]
	internal sealed partial class BtnItemBackClickGenerator : GenericGenerator<WaitForSeconds>
	{
		/// <summary>
		/// GameMain instance whose ReturnHomeFromItems each enumerator runs; each GetEnumerator
		/// call hands it to a fresh enumerator.
		/// </summary>
		internal GameMain owner;

		public BtnItemBackClickGenerator(GameMain owner)
		{
			this.owner = owner;
		}
		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new BtnItemBackClickEnumerator(this.owner);
		}
        [Serializable]
		internal sealed partial class BtnItemBackClickEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int state;

			internal GameMain owner;

			public BtnItemBackClickEnumerator(GameMain owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Created on the first MoveNext, so ReturnHomeFromItems only starts once the
			/// enumerator is first advanced.
			/// </summary>
			internal IEnumerator body;

			// The body is ReturnHomeFromItems; each wait it yields is handed on.
			public override bool MoveNext()
			{
				if (body == null) body = owner.ReturnHomeFromItems();
				// When the body ends, the && short-circuits and MoveNext returns false. A yielded
				// value that isn't a WaitForSeconds is passed on as null.
				return body.MoveNext() && Yield(1, body.Current as WaitForSeconds);
			}
		}
	}

	/// <summary>
	/// Returns an unstarted enumerator; nothing runs until the caller passes it to StartCoroutine.
	/// </summary>
	public virtual IEnumerator btnItemBack_Click()
	{
		return new BtnItemBackClickGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Caps Gold at 99999, restarts the "GetItem" animation on the gold label and shows the amount
	/// inside a colour tag for 0.2 s before switching back to plain text.
	/// </summary>
	public virtual IEnumerator ParamOutput()
	{
		if (data.Gold > 99999)
		{
			data.Gold = 99999;
		}
		((Animation)this.lblGold.GetComponent(typeof(Animation))).Stop();
		((Animation)this.lblGold.GetComponent(typeof(Animation))).Play("GetItem");
		this.lblGold.text = "[ffffff]" + data.Gold + "[-]";
		this.lblTurn.text = "" + data.turnPoint;
		yield return new WaitForSeconds(0.2f);
		this.lblGold.text = "" + data.Gold;
	}

	/// <summary>
	/// Copies the two rename labels into data before switching from the help window to the second
	/// product page.
	/// </summary>
	public virtual void Product_Open_Click()
	{
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, this.transform.position, (float)1, false, true));
		data.yourName = this.lblReNamePlayer.text;
		data.dragonName = this.lblReNameDragon.text;
		this.objHelpWindow.SetActive(false);
		this.objProductWindow2.SetActive(true);
	}

	/// <summary>
	/// Each of these handlers only opens one fixed address with Application.OpenURL.
	/// </summary>
	public virtual void Help_Doc_Click()
	{
		Application.OpenURL("http://www.studio-home.example/game/help.htm");
	}

	public virtual void Product_Creater1_Click()
	{
		Application.OpenURL("http://www.creator-one.example/");
	}

	public virtual void Product_Creater3_Click()
	{
		Application.OpenURL("http://creator-three.example/");
	}

	public virtual void Product_Creater4_Click()
	{
		Application.OpenURL("http://www.creator-four.example/");
	}

	public virtual void Product_Creater5_Click()
	{
		Application.OpenURL("http://creator-five.example/");
	}

	public virtual void Product_Creater6_Click()
	{
		Application.OpenURL("http://www.creator-six.example/");
	}

	public virtual void Product_Creater7_Click()
	{
		Application.OpenURL("http://www.creator-seven.example/");
	}

	public virtual void Product_Creater8_Click()
	{
		Application.OpenURL("http://www.freesound.org/people/sound-author-a/");
	}

	public virtual void Product_Creater9_Click()
	{
		Application.OpenURL("http://www.freesound.org/people/sound-author-b/");
	}

	public virtual void Product_Creater10_Click()
	{
		Application.OpenURL("http://www.creator-ten.example/");
	}

	public virtual void Product_Creater11_Click()
	{
		Application.OpenURL("http://creator-eleven.example/");
	}

	public virtual void Product_Creater12_Click()
	{
		Application.OpenURL("http://www.creator-twelve.example/");
	}

	public virtual void Product_Creater13_Click()
	{
		Application.OpenURL("http://mplus-fonts.sourceforge.jp/");
	}

	public virtual void Product_Creater15_Click()
	{
		Application.OpenURL("http://d.hatena.ne.jp/blog-author-a/");
	}

	public virtual void Product_Creater16_Click()
	{
		Application.OpenURL("http://blog.studio-home.example/");
	}

	/// <summary>
	/// Re-enables the TapUnko component and hides all three windows.
	/// </summary>
	public virtual void Product_Exit_Click()
	{
		SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, this.transform.position, (float)1, false, true));
		((TapUnko)this.gameObject.GetComponent(typeof(TapUnko))).enabled = true;
		this.objHelpWindow.SetActive(false);
		this.objProductWindow1.SetActive(false);
		this.objProductWindow2.SetActive(false);
	}

	public virtual void Product_Next_Click()
	{
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, this.transform.position, (float)1, false, true));
		this.objHelpWindow.SetActive(false);
		this.objProductWindow1.SetActive(false);
		this.objProductWindow2.SetActive(true);
	}

	public virtual void Product_Back_Click()
	{
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine_Auto(PlayAudioClip(SoundEffect, null, this.transform.position, (float)1, false, true));
		this.objHelpWindow.SetActive(false);
		this.objProductWindow1.SetActive(true);
		this.objProductWindow2.SetActive(false);
	}

	/// <summary>
	/// Returns the index of the largest zokusei entry, or 5 when another entry ties that maximum.
	/// It then adds 10 if the maximum exceeds zokuseiMax/3 (integer division) and another 10 if it
	/// exceeds zokuseiMax/1.5. Example: zokusei {4,9,2} and zokuseiMax 12 give index 1, then 9&gt;4
	/// gives 11, then 9&gt;8 gives 21. With all entries 0 and at least two of them, the tie rule
	/// returns 5.
	/// </summary>
	public virtual int ZokuseiReturn()
	{
		int maxValue = 0;
		int result = 0;
		int i = 0;
		while (i < data.zokusei.Length)
		{
			// A strict comparison, so the first of several equal maxima wins here and the second
			// loop then turns that into 5.
			if (data.zokusei[i] > maxValue)
			{
				maxValue = data.zokusei[i];
				result = i;
			}
            i++;
		}
		i = 0;
		while (i < data.zokusei.Length)
		{
			if (result != i && maxValue == data.zokusei[i])
			{
				result = 5;
			}
            i++;
		}
		if (maxValue > data.zokuseiMax / 3)
		{
			result += 10;
		}
		if (maxValue > data.zokuseiMax / 1.5f)
		{
			result += 10;
		}
		return result;
	}

	/// <summary>
	/// Loads the prefab for data.nowBodyID, with the "F" suffix when data.sex is not 0. The
	/// previous insDragon is not destroyed here; DragonChangeEffects does that before calling.
	/// </summary>
	public virtual void DragonChange()
	{
		if (data.sex == 0)
		{
			insDragon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Dragon/dragon" + data.nowBodyID, typeof(GameObject)));
		}
		else
		{
			insDragon = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Dragon/dragon" + data.nowBodyID + "F", typeof(GameObject)));
		}
	}

	public virtual void OnDrag(Vector2 delta)
	{
		// Only horizontal drag turns the model, about the y axis: a 100-pixel drag adds 3.5.
		rotateVector += new Vector3((float)0, delta.x * 0.035f, (float)0);
	}

	/// <summary>
	/// Places a copy of objMaskInOut 4.5 units in front of the effect camera. It is not stored in
	/// efObj, so WipeDestroy and the fades don't see it.
	/// </summary>
	public virtual void MaskInOut()
	{
		GameObject mask = null;
		mask = (GameObject)UnityEngine.Object.Instantiate(this.objMaskInOut);
		mask.transform.parent = this.objEffectCamera.transform;
		mask.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
	}

	public virtual void WipeDestroy()
	{
		if (this.efObj)
		{
			UnityEngine.Object.Destroy(this.efObj);
		}
	}

	/// <summary>
	/// Waits at least one frame, then until efObj is destroyed, so it never replaces an overlay
	/// another effect still owns.
	/// </summary>
	public virtual IEnumerator NoizeIdle()
	{
		while (true)
		{
			yield return null;
			if (!this.efObj)
			{
				break;
			}
		}
		this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objNoize);
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		((Animation)this.efObj.GetComponent(typeof(Animation))).Play("noize_idle");
	}

	/// <summary>
	/// Same wait as NoizeIdle, but the noise overlay destroys itself after 2 s, which frees efObj
	/// for the next effect.
	/// </summary>
	public virtual IEnumerator NoizeInOut()
	{
		while (true)
		{
			yield return null;
			if (!this.efObj)
			{
				break;
			}
		}
		this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objNoize);
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		((Animation)this.efObj.GetComponent(typeof(Animation))).Play("noize_InOut");
		UnityEngine.Object.Destroy(this.efObj, (float)2);
	}

	/// <summary>
	/// Raises the overlay's alpha by deltaTime/time each frame from 0 until it reaches 1. Example:
	/// time 0.5 at 60 fps adds about 0.033 per frame, so roughly 30 frames. The colour goes on
	/// sharedMaterial, so every renderer using that material changes with it. With time 0 the step
	/// is infinite and the loop ends after one frame.
	/// </summary>
	public virtual IEnumerator FadeIn(float time)
	{
		float alpha = 0f;
		rockFlg = true;
		fadeStopflg = true;
		if (this.efObj)
		{
			UnityEngine.Object.Destroy(this.efObj);
			// Destroy takes effect at the end of the frame, so efObj is let go here for the new
			// overlay below.
			this.efObj = null;
		}
		if (!this.efObj)
		{
			this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objFadeIn);
		}
		// Parents the overlay to the effect camera at local z 4.5, so it sits in front of that
		// camera and moves with it.
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		while (true)
		{
			alpha = alpha + Time.deltaTime / time;
			if (this.efObj)
			{
				Color color = this.efObj.renderer.sharedMaterial.color;
				color.a = alpha;
				this.efObj.renderer.sharedMaterial.color = color;
			}
			yield return null;
			// Tested after the yield, so at least one frame of fading is always shown.
			if (!(alpha < (float)1))
			{
				break;
			}
		}
		// The last step usually overshoots 1, so alpha is pinned to exactly 1, leaving the screen
		// fully covered for a later FadeOut.
		if (this.efObj)
		{
			Color finalColor = this.efObj.renderer.sharedMaterial.color;
			finalColor.a = 1f;
			this.efObj.renderer.sharedMaterial.color = finalColor;
		}
		rockFlg = false;
		fadeStopflg = false;
	}

	/// <summary>
	/// Reuses the overlay left by FadeIn if one exists, or makes one, then lowers alpha from 1 to 0
	/// and destroys the overlay.
	/// </summary>
	public virtual IEnumerator FadeOut(float time)
	{
		float alpha = 1f;
		fadeStopflg = true;
		rockFlg = true;
		if (!this.efObj)
		{
			this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objFadeIn);
		}
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		while (true)
		{
			alpha -= Time.deltaTime / time;
			if (this.efObj)
			{
				Color color = this.efObj.renderer.sharedMaterial.color;
				color.a = alpha;
				this.efObj.renderer.sharedMaterial.color = color;
			}
			yield return null;
			if (!(alpha > (float)0))
			{
				break;
			}
		}
		UnityEngine.Object.Destroy(this.efObj);
		rockFlg = false;
		fadeStopflg = false;
	}

	/// <summary>
	/// Fades subSnd linearly over about 3 s (volume = 1 - fadeTim), then pauses it and resets
	/// fadeTim. If the volume reads back as 1 after a frame, for example because PlayEnvSE reset
	/// envSound, the coroutine stops without pausing and leaves fadeTim as it is.
	/// </summary>
	public virtual IEnumerator SoundFadeOut(AudioSource subSnd)
	{
		while (true)
		{
			fadeTim += Time.deltaTime / (float)3;
			subSnd.volume = 1f - fadeTim;
			yield return null;
			if (subSnd.volume == 1f)
			{
				yield break;
			}
			if (!(fadeTim < (float)1))
			{
				break;
			}
		}
		fadeTim = (float)0;
		subSnd.Pause();
	}

	/// <summary>
	/// Same as FadeIn but uses objWhiteIn, so it fades to white.
	/// </summary>
	public virtual IEnumerator WhiteIn(float time)
	{
		float alpha = 0f;
		rockFlg = true;
		fadeStopflg = true;
		if (this.efObj)
		{
			UnityEngine.Object.Destroy(this.efObj);
			this.efObj = null;
		}
		if (!this.efObj)
		{
			this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objWhiteIn);
		}
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		while (true)
		{
			alpha = alpha + Time.deltaTime / time;
			if (this.efObj)
			{
				Color color = this.efObj.renderer.sharedMaterial.color;
				color.a = alpha;
				this.efObj.renderer.sharedMaterial.color = color;
			}
			yield return null;
			if (!(alpha < (float)1))
			{
				break;
			}
		}
		if (this.efObj)
		{
			Color finalColor = this.efObj.renderer.sharedMaterial.color;
			finalColor.a = 1f;
			this.efObj.renderer.sharedMaterial.color = finalColor;
		}
		rockFlg = false;
		fadeStopflg = false;
	}

	/// <summary>
	/// Same as FadeOut but with the white overlay; efObj is checked before it is destroyed.
	/// </summary>
	public virtual IEnumerator WhiteOut(float time)
	{
		float alpha = 1f;
		rockFlg = true;
		fadeStopflg = true;
		if (!this.efObj)
		{
			this.efObj = (GameObject)UnityEngine.Object.Instantiate(this.objWhiteIn);
		}
		this.efObj.transform.parent = this.objEffectCamera.transform;
		this.efObj.transform.localPosition = new Vector3((float)0, (float)0, 4.5f);
		while (true)
		{
			alpha -= Time.deltaTime / time;
			if (this.efObj)
			{
				Color color = this.efObj.renderer.sharedMaterial.color;
				color.a = alpha;
				this.efObj.renderer.sharedMaterial.color = color;
			}
			yield return null;
			if (!(alpha > (float)0))
			{
				break;
			}
		}
		if (this.efObj)
		{
			UnityEngine.Object.Destroy(this.efObj);
		}
		rockFlg = false;
		fadeStopflg = false;
	}

	/// <summary>
	/// Does nothing when the same name is already current, so repeated calls don't restart
	/// playback.
	/// </summary>
	public virtual void PlayEnvSE(string files)
	{
		if (!(nowEnvSE == files))
		{
			nowEnvSE = files;
			this.envSound.clip = (AudioClip)Resources.Load("Sound/" + files, typeof(AudioClip));
			this.envSound.volume = (float)1;
			this.envSound.Play();
		}
	}

	/// <summary>
	/// Lowers the volume by 1 per second from the given level, so a volume of 1 takes about 1 s. It
	/// resets fadeTim2 to 0 at both ends, which is the value PlayAudioClip polls to know the fade
	/// is over.
	/// </summary>
	public virtual IEnumerator AudioFadeOut(AudioSource audio, float volume)
	{
		fadeTim2 = (float)0;
		while (true)
		{
			fadeTim2 += Time.deltaTime;
			audio.volume = volume - fadeTim2;
			yield return null;
			if (audio.volume == 0f)
			{
				break;
			}
			if (!(fadeTim2 < volume))
			{
				break;
			}
		}
		fadeTim2 = (float)0;
	}

	/// <summary>
	/// When type is true, plays clip once on a new GameObject that is destroyed after clip.length,
	/// so clip must be set. When type is false, it changes music only if nowMusic differs from
	/// oldMusic: it fades whichever of the first two sources is playing, then starts clip on source
	/// 0 and clip2 on source 1.
	/// </summary>
	public virtual IEnumerator PlayAudioClip(AudioClip clip, AudioClip clip2, Vector3 position, float volume, bool loop, bool type)
	{
		GameObject go = null;
		AudioSource source = null;
		if (type)
		{
			go = new GameObject("One shot audio");
			go.transform.position = position;
			source = (AudioSource)go.AddComponent(typeof(AudioSource));
			source.clip = clip;
			source.loop = loop;
			source.volume = volume;
			source.Play();
			UnityEngine.Object.Destroy(go, clip.length);
		}
		else
		{
			if (nowMusic != oldMusic)
			{
				oldMusic = nowMusic;
				// fadeMusicflg acts as a lock, so a second music change waits here until the first
				// one clears it.
				while (this.fadeMusicflg)
				{
					yield return null;
					oldMusic = null;
				}
				this.fadeMusicflg = true;
				AudioSource[] audios = this.GetComponents<AudioSource>();
				if (audios[0].isPlaying)
				{
	                // StartCoroutine runs AudioFadeOut up to its first yield at once, so fadeTim2
	                // is already above 0 when the loop below first checks it.
	                StartCoroutine_Auto(AudioFadeOut(audios[0], volume));
	                while (true)
					{
						yield return null;
						if (fadeTim2 == 0f)
						{
							break;
						}
					}
				}
				else if (audios[1].isPlaying)
				{
	                StartCoroutine_Auto(AudioFadeOut(audios[1], volume));
					while (true)
					{
						yield return null;
						if (fadeTim2 == 0f)
						{
							break;
						}
					}
				}
				if (clip != null)
				{
					audios[0].clip = clip;
					audios[0].Play();
					audios[0].volume = volume;
				}
				else
				{
					audios[0].Stop();
				}
				if (audios[1].isPlaying)
				{
					audios[1].Stop();
				}
				if (clip2 != null)
				{
					audios[1].clip = clip2;
					audios[1].loop = loop;
					audios[1].volume = volume;
					if (clip != null)
					{
						// The delay is counted in samples assuming a 44100 Hz rate, so clip2
						// starts once clip has played through. Example: clip with 88200 samples
						// starts clip2 after 2 s.
						audios[1].Play((ulong)(uint)audios[0].clip.samples);
					}
					else
					{
						audios[1].Play();
					}
				}
				else
				{
					audios[1].Stop();
				}
				this.fadeMusicflg = false;
			}
		}
	}

	/// <summary>
	/// Subtracts from the first slot holding lostItem. If the count drops to 0 or below, it shifts
	/// every later slot left by one and zeroes the last, keeping the used slots packed at the
	/// front. Example: ids [3,7,9] and counts [1,2,5] with LostItem(7,2) give [3,9,0] and [1,5,0].
	/// A missing id changes nothing.
	/// </summary>
	public virtual void LostItem(int lostItem, int kazuItem)
	{
		if (kazuItem <= 0)
		{
			return;
		}
		for (int i = 0; i < data.item.Length; i++)
		{
			if (data.item[i] == lostItem)
			{
				data.itemKazu[i] = data.itemKazu[i] - kazuItem;
				if (data.itemKazu[i] <= 0)
				{
					data.itemKazu[i] = 0;
					for (int j = i; j < data.item.Length - 1; j++)
					{
						data.item[j] = data.item[j + 1];
						data.itemKazu[j] = data.itemKazu[j + 1];
					}
					data.item[data.item.Length - 1] = 0;
					data.itemKazu[data.item.Length - 1] = 0;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Adds to the slot holding getItem, capped at 999, and returns true only when the cap was hit.
	/// Otherwise it fills the first slot with count 0 reached before any match, which relies on
	/// LostItem keeping slots packed. If every slot is full and none matches, nothing is added and
	/// it returns false.
	/// </summary>
	public virtual bool GetItem(int getItem, int kazuItem)
	{
		bool result = false;
		if (kazuItem <= 0)
		{
			return false;
		}
		for (int i = 0; i < data.item.Length; i++)
		{
			if (data.item[i] == getItem)
			{
				data.itemKazu[i] = data.itemKazu[i] + kazuItem;
				if (data.itemKazu[i] > 999)
				{
					data.itemKazu[i] = 999;
					result = true;
				}
				break;
			}
			if (data.itemKazu[i] == 0)
			{
				data.item[i] = getItem;
				data.itemKazu[i] = kazuItem;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the count in the first slot holding chkItem, or 0 when no slot has it.
	/// </summary>
	public virtual int CheakItem(int chkItem)
	{
		int result = 0;
		for (int i = 0; i < data.item.Length; i++)
		{
			if (data.item[i] == chkItem)
			{
				result = data.itemKazu[i];
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Tweens the sliced sprite (or else the first UISprite child) and any label to opaque white
	/// over 0.3 s and re-enables the collider, undoing BtnOFF.
	/// </summary>
	public virtual void BtnON(GameObject btn)
	{
		UISlicedSprite sprite = null;
		UILabel label = null;
		sprite = (UISlicedSprite)btn.GetComponentInChildren(typeof(UISlicedSprite));
		label = (UILabel)btn.GetComponentInChildren(typeof(UILabel));
		if (sprite)
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UISlicedSprite)).gameObject, 0.3f, new Color((float)1, (float)1, (float)1, (float)1));
		}
		else
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UISprite)).gameObject, 0.3f, new Color((float)1, (float)1, (float)1, (float)1));
		}
		if (label)
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UILabel)).gameObject, 0.3f, new Color((float)1, (float)1, (float)1, (float)1));
		}
		btn.collider.enabled = true;
	}

	/// <summary>
	/// Greys the sprite, fades the label (if one exists) to alpha 0.2 and disables the collider,
	/// so the button cannot be clicked.
	/// </summary>
	public virtual void BtnOFF(GameObject btn)
	{
		UISlicedSprite sprite = null;
		sprite = (UISlicedSprite)btn.GetComponentInChildren(typeof(UISlicedSprite));
		if (sprite)
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UISlicedSprite)).gameObject, 0.3f, new Color(0.5f, 0.5f, 0.5f, (float)1));
		}
		else
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UISprite)).gameObject, 0.3f, new Color(0.5f, 0.5f, 0.5f, (float)1));
		}
		if (btn.GetComponentInChildren(typeof(UILabel)))
		{
			TweenColor.Begin(btn.GetComponentInChildren(typeof(UILabel)).gameObject, 0.3f, new Color((float)1, (float)1, (float)1, 0.2f));
		}
		btn.collider.enabled = false;
	}
}
