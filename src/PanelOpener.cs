/*
 * myOpen activates the assigned openObj, which must be set beforehand.
 */
using UnityEngine;

[System.Serializable]
public class PanelOpener : MonoBehaviour
{	public GameObject openObj;
	public virtual void myOpen ()
	{	openObj.SetActive(true);
	}
	public virtual void Main ()
	{
	}
}
