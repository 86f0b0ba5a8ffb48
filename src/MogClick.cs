/*
 * Counts taps on a creature by element. Each public handler starts Mog_Click with an index from 0
 * to 5. That loads DataSys from this object, raises that slot of the static moguCnt array, saves,
 * spawns a hit effect, hides this object, plays its sound and removes the effect a second later.
 */
using UnityEngine;
using System.Collections;

public class MogClick : MonoBehaviour {
	public GameObject objHitEffect;
	public GameObject insHitEffect;
	
    public void Mog_fire () {
		StartCoroutine( Mog_Click(0));
	}
    public void Mog_water () {
		StartCoroutine( Mog_Click(1));
	}
    public void Mog_earth () {
		StartCoroutine( Mog_Click(2));
	}
    public void Mog_white () {
		StartCoroutine( Mog_Click(3));
	}
    public void Mog_dark () {
		StartCoroutine( Mog_Click(4));
	}
    public void Mog_miss () {
		StartCoroutine( Mog_Click(5));
	}
	public IEnumerator Mog_Click(int musi) {
		DataSys data = null;
		
		data = GetComponent( typeof(DataSys) ) as DataSys;
		data.DataLoad();
		// When setNumber is 0, nothing is counted, shown or played.
		if( data.setNumber != 0){
			DataSys.moguCnt[musi] = DataSys.moguCnt[musi] + 1;
			data.DataSave();
			insHitEffect = (GameObject)Instantiate( objHitEffect , new Vector3( 0 , 0 , 0 ) , Quaternion.identity);
			(( Transform) insHitEffect.GetComponent( typeof( Transform ))).parent = gameObject.transform;
			// Local values are set while parented, then the effect is unparented, leaving it at
			// this object's world position and scale.
			insHitEffect.transform.localPosition = new Vector3( 0 , 0 , 0 );
			insHitEffect.transform.localScale = new Vector3( 1 , 1 , 1 );
			(( Transform) insHitEffect.GetComponent( typeof( Transform ))).parent = null;
			// Zero scale hides the object without destroying it, so this coroutine survives to
			// remove the effect.
			transform.localScale = new Vector3( 0 , 0 , 0 );
			((AudioSource) gameObject.GetComponent( typeof( AudioSource ))).Play();
			yield return new WaitForSeconds(1);
			Destroy(insHitEffect);
		}
	}

}
