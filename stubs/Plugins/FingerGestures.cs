// Replacement for FingerGestures (the touch input library): only the finger-down event the scripts
// subscribe to. The host raises it for a tap.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public static event FingerDownEventHandler OnFingerDown;

	public static void RaiseFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		OnFingerDown?.Invoke(fingerIndex, fingerPos);
	}
}
