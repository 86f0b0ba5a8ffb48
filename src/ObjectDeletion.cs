/*
 * Destroys its GameObject time seconds after Start; zero removes it that frame.
 */
using UnityEngine;

public class ObjectDeletion : MonoBehaviour {
	public int time = 0;
		
	public void Start () {
		Destroy( gameObject , time );
	}

}
