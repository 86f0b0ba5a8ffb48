/*
 * Coroutine state machines for GameMain, one leaving the event screen and one holding a battle
 * action's arguments. The back-click enumerator plays a confirmation sound, starts the mask
 * transition and yields a 0.41-second wait. When it resumes, it restores the saved main-scene
 * state, swaps the event camera for the root camera and restarts StartMain. The static rockFlg
 * acts as a busy lock across both steps.
 */
using UnityEngine;
using System.Collections;

public partial class GameMain : MonoBehaviour
{
	internal sealed partial class BtnIventBackClickGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class BtnIventBackClickEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
					// A click while rockFlg is set ends the coroutine at once, so repeated clicks
					// during the transition start no second return.
					if (global::GameMain.rockFlg)
					{
						return false;
					}
					global::GameMain.SoundEffect = (AudioClip) Resources.Load("Sound/A_OK", typeof(AudioClip));
					Owner.StartCoroutine_Auto(Owner.PlayAudioClip(global::GameMain.SoundEffect, (AudioClip) null, Owner.transform.position, 1f, false, true));
					global::GameMain.rockFlg = true;
					Owner.MaskInOut();
					// Resumes in case 2 after 0.41 seconds, giving the mask transition time to run
					// before the cameras swap.
					return Yield(2, new WaitForSeconds(0.41f));
					case 2:
					// Main-scene text, message count and event wait come back from their saved
					// copies.
					global::GameMain.setText = global::GameMain.orignalText;
					Owner.messageCount = Owner.mainMsgCnt;
					Owner.iventWait = Owner.mainIventWait;
					Owner.objRootCamera.SetActive(true);
					Owner.objIventCamera.SetActive(false);
					global::GameMain.mainSceneflg = false;
					global::GameMain.data.setMode = 0;
					global::GameMain.data.setNumber = 0;
					// rockFlg is cleared only here, so if this step never runs, later back clicks
					// stay ignored.
					global::GameMain.rockFlg = false;
					global::GameMain.selectStopflg = false;
					Owner.StartCoroutine_Auto(Owner.StartMain());
					YieldDefault(1);
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class BattleActionGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal bool IsUser;

		internal int Number;

		internal byte Magic;

		internal GameMain Owner;

		public BattleActionGenerator(bool user, int com, byte setMagic, GameMain self_)
		{
			IsUser = user;
			Number = com;
			Magic = setMagic;
			Owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
		{
			// Each enumeration gets a new enumerator with the stored arguments, so runs share no
			// progress state.
			return new BattleActionEnumerator(IsUser, Number, Magic, Owner);
		}

		[System.Serializable]
		internal sealed partial class BattleActionEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
		{
			internal int FirstInt;

			internal int SkillRow;

			internal int SkillColumn;

			internal int HitRange;

			internal int SkillCode;

			internal int DefenderElementValue;

			internal int Roll;

			internal byte DamageDivisor;

			internal int ReflectFlg;

			internal string FirstText;

			internal string SecondText;

			internal string ThirdText;

			internal int RepeatCount;

			internal float ElementRate;

			internal byte DefenderElement;

			internal byte AttackerElement;

			internal GameObject TargetObject;

			internal TweenAlpha Fader;

			internal bool IsUser;

			internal int Number;

			internal byte Magic;

			internal GameMain Owner;

			public BattleActionEnumerator(bool user, int com, byte setMagic, GameMain self_)
			{
				IsUser = user;
				Number = com;
				Magic = setMagic;
				Owner = self_;
			}
		}
	}
}
