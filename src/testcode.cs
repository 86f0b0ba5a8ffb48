/*
 * Each GUI pass shows Application.persistentDataPath in a screen-wide text area 250 pixels from
 * the top.
 */
using UnityEngine;

[System.Serializable]
public class testcode : MonoBehaviour
{	public string fileDir;

public    virtual void Start ()
{
}
public    virtual void Update ()
{
}
public    virtual void OnGUI ()
    {		
        GUI.TextArea (new Rect (5, 250, Screen.width, 300), Application.persistentDataPath);

    }
	public virtual void Main ()
	{
	}
}
