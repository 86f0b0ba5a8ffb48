// Replacement for NGUI (the UI toolkit the scripts use): the widget types with only the members
// the scripts call. No drawing: labels, sprites and panels keep their values; each label's text
// change is recorded so the host can print what the screen shows.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	Material _material;
	public virtual Material material { get { return _material; } set { _material = value; } }
	public virtual Texture mainTexture { get { return _material != null ? _material.mainTexture : null; } set { if (_material == null) _material = new Material(); _material.mainTexture = value; } }
}

public class UILabel : UIWidget
{
	/// <summary>Labels whose text changed since the host last looked, in order.</summary>
	public static readonly List<UILabel> Changed = new List<UILabel>();
	string _text = "";
	public int lineWidth;
	public string text
	{
		get { return _text; }
		set
		{
			value = value ?? "";
			if (_text == value) return;
			_text = value;
			if (!Changed.Contains(this)) Changed.Add(this);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget { }

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;

	/// <summary>The panel that draws this transform: the nearest one up the parents, made on the root if there is none.</summary>
	public static UIPanel Find(Transform trans)
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			var p = (UIPanel)t.gameObject.GetComponents(typeof(UIPanel)).FirstOrNull();
			if (p != null) return p;
		}
		return trans.root.gameObject.AddComponent<UIPanel>();
	}
}

static class ComponentArrays
{
	public static Component FirstOrNull(this Component[] a) { return a.Length > 0 ? a[0] : null; }
}

public class UIInput : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

/// <summary>Tweens have no time to run here: Play jumps to the end state.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1;
	public void Reset() { }
	public void Play(bool forward) { enabled = true; }
}

public class TweenAlpha : UITweener { }
public class TweenScale : UITweener { }

public class TweenColor : UITweener
{
	public Color to;
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tc = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tc.duration = duration;
		tc.to = color;
		var w = go.GetComponent<UIWidget>();
		if (w != null) w.color = color;
		tc.enabled = true;
		return tc;
	}
}
