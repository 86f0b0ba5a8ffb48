/*
 * Spins one degree about Y per frame. About every 0.1 seconds it spawns a copy of obj that is
 * destroyed after one second.
 */
using UnityEngine;

[System.Serializable]
public class roll : MonoBehaviour
{	public float time;
	public GameObject obj;
	public virtual void Update ()
	{	time += Time.deltaTime;
		transform.Rotate(new Vector3(0, 1, 0));
		if (time > 0.1f ) {
						time = 0;
						GameObject copy = (GameObject)Instantiate(obj, transform.position, transform.rotation);  
			Destroy(copy, 1);
				}
	}
	public virtual void Main ()
	{
	}
}
