/*
 * myClose hides the game object this component is attached to.
 */
using UnityEngine;

[System.Serializable]
public class PanelCloser : MonoBehaviour
{	public virtual void myClose ()
	{	gameObject.SetActive(false);
	}
	public virtual void Main ()
	{
	}
}
