/*
 * Reveals a string one character at a time on an NGUI label. Pauses are four times longer after
 * periods, line breaks, exclamation and question marks, and the looping message sound is muted for
 * those characters. refreshText starts a new text and creates the sound object. Update reveals
 * characters on a timer and, once done, destroys the sound and shows the next icon, while compText
 * completes the text at once. The sound object and source are static, so all instances share one.
 */
using System;
using UnityEngine;

/// <summary>
/// Simple script showing how NGUI's labels can be used in conjunction with the
/// typewriter script to produce a text balloon effect.
/// </summary>

[RequireComponent(typeof(UILabel))]

public class Typewriter : MonoBehaviour
{
	public int charsPerSecond = 30;
	public string text = string.Empty;
	public GameObject nextIcon;
	public bool showNextIcon;

	static public GameObject objMsgSnd;
	static public AudioSource source;

	UILabel mLabel;
	int mOffset = 0;
	float mNextChar = 0f;
	
	public void Awake()
	{
		mLabel = (UILabel)GetComponent("UILabel");
		// A near-zero scale hides the next icon until the text is complete.
		nextIcon.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		mOffset = 0;
		mNextChar = 0f;
	}
		
	
	public void Update(){
		if( mOffset < text.Length ) {
			// mNextChar is the earliest time the next character may appear.
			if ( mNextChar > Time.time ){ return; }
			
			// Clamping to at least 1 keeps the period division from dividing by zero.
			charsPerSecond = Mathf.Max( 1 , charsPerSecond );
			
			float period = 1f / charsPerSecond;
			
			string say = text.Substring( mOffset , 1 );
			if(say == "." || say == "\n" || say == "!" || say == "?") {
				// At 30 characters per second the period is about 0.033 s, so a "." holds about
				// 0.133 s.
				period *= 4;
				if( source ){
					source.volume = 0;
				}
			} else if( source ){
				source.volume = 1;
			}
			
			mNextChar = Time.time + period;
			mLabel.text = text.Substring( 0, ++mOffset );
		}else if (mOffset == text.Length){
			if( objMsgSnd ){
				Destroy ( objMsgSnd );
			}
			if(showNextIcon) {
				nextIcon.transform.localScale = new Vector3(19f,27f,0);
			}
		}		
	}

	public void OnDisable(){
		if( source ){
			source.volume = 0;
		}
	}

	/// <summary>
	/// Returns true if the text was already complete, false if this call just completed it.
	/// </summary>
	public bool compText(){

		
		mLabel = (UILabel)GetComponent("UILabel");
		if( mOffset < text.Length ) {
			if( objMsgSnd ){
				Destroy ( objMsgSnd );
			}
			mOffset = text.Length;
			mLabel.text = text.Substring( 0, mOffset );
			if(showNextIcon) {
				nextIcon.transform.localScale = new Vector3(19f,27f,0);
			}
			return false;
		} else {
			return true;
		}
	}
	public void refreshText(String _text){
		mLabel.text = string.Empty;
		mOffset = 0;
		mNextChar = 0f;
		text = _text;
		nextIcon.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		
		if( objMsgSnd ){
			Destroy ( objMsgSnd );
		}
		objMsgSnd = new GameObject("One shot audio"); 
		source = (AudioSource)objMsgSnd.AddComponent( typeof( AudioSource ) );
		source.clip =  ( AudioClip )Resources.Load( "Sound/msg" , typeof( AudioClip ) );
		// The sound loops until the text completes, when Update destroys it.
		source.loop = true;
		source.Play ();
	}
	public void clearText(){
		mLabel.text = string.Empty;
		mOffset = 0;
		mNextChar = 0f;
		text = string.Empty;
		nextIcon.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		
	}
}
