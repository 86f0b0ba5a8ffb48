// The host: what Unity's player does for the game. It loads the scene "main", runs frames on the
// simulated clock, takes typed commands and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameHost
{
	/// <summary>Simulated time each command lets pass after it, so its result shows.</summary>
	public const float Settle = 0.2f;
	public bool Done { get; private set; }

	public GameHost()
	{
		PlayerLoop.SceneBuilder = MainScene.Build;
		PlayerLoop.Reset();
		PlayerLoop.LoadLevelNow("main");
		Frames(1);
	}

	public static GameObject Controller { get { return GameObject.Find("GameController"); } }

	/// <summary>Runs one typed command.</summary>
	public void Do(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		string rest = string.Join(" ", w.Skip(1));
		try
		{
			switch (w[0])
			{
				case "send": Send(w.Skip(1).ToArray()); break;
				case "tap": Tap(rest); break;
				case "drag": Controller.SendMessage("OnDrag", new Vector2(Num(w[1]), w.Length > 2 ? Num(w[2]) : 0)); break;
				case "type": Type(w[1], string.Join(" ", w.Skip(2))); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
				case "gui": GUI.Click(rest); break;
				case "add": if (MainScene.Add(rest) == null) Print("? no script named " + rest); break;
				case "pause": PlayerLoop.Broadcast("OnApplicationPause", rest != "false"); break;
				case "wait": Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); Report(); return;
				case "look": Look(); return;
				case "quit": Quit(); return;
				default: Print("? unknown command: " + w[0] + " (send, tap, drag, type, key, gui, add, pause, wait, look, quit)"); return;
			}
		}
		catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Print("? cannot read '" + line.Trim() + "': " + e.Message);
			return;
		}
		Wait(Settle);
		Report();
	}

	void Send(string[] w)
	{
		if (w.Length == 0) return;
		GameObject target = Controller;
		int at = 0;
		if (w.Length > 1 && Find(w[0]) != null) { target = Find(w[0]); at = 1; }
		object arg = null;
		if (w.Length > at + 1) arg = int.TryParse(w[at + 1], out int i) ? (object)i : string.Join(" ", w.Skip(at + 1));
		// A number goes in the type the method takes, as a button's or a list's call hands it.
		Type wanted = target.GetComponents(typeof(MonoBehaviour)).SelectMany(b => b.GetType().GetMethods())
			.Where(m => m.Name == w[at] && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
		if (arg != null && wanted != null && wanted != typeof(object)) arg = System.Convert.ChangeType(arg, wanted, System.Globalization.CultureInfo.InvariantCulture);
		// A message that the scene's buttons send goes only through one that is shown and on.
		var buttons = MainScene.Buttons.Where(b => b.Value == w[at]).Select(b => b.Key).ToList();
		if (target == Controller && buttons.Count > 0 && !buttons.Any(Pressable))
		{
			Print("? " + string.Join(", ", buttons) + (buttons.Any(b => Find(b) != null) ? " is off" : " is not shown") + ": " + w[at] + " not sent");
			return;
		}
		target.SendMessage(w[at], arg);
	}

	static bool Pressable(string button)
	{
		GameObject g = Find(button);
		return g != null && g.collider != null && g.collider.enabled;
	}

	/// <summary>A touch on the object: FingerGestures' finger-down with the raycast hitting it, and NGUI's OnClick to it.</summary>
	void Tap(string name)
	{
		GameObject g = Find(name);
		if (g == null) { Print("? nothing named " + name + " is on the screen"); return; }
		// A cover that is up takes the touches of what lies under it; else the touch hits what the raycast hits.
		string cover = MainScene.Covers.Where(c => Find(c.Key) != null && Under(g, c.Value)).Select(c => c.Key).FirstOrDefault();
		if (cover != null) { Print("? " + cover + " lies over " + name + " and takes the touch"); return; }
		Vector2 at = g.transform.position;
		Input.SetTapTarget(g);
		if (!Physics.Raycast(new Ray(at, Vector3.forward), out RaycastHit _))
		{
			Input.SetTapTarget(null);
			Print("? " + name + "'s collider is off: the touch passes it by");
			return;
		}
		Input.SetTouch(at, TouchPhase.Began);
		FingerGestures.RaiseFingerDown(0, at);
		if (g) g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Frames(1);
		Input.SetTapTarget(null);
	}

	/// <summary>What the on-screen keyboard hands the input field (NGUI's UIInput) when typing ends.</summary>
	void Type(string name, string text)
	{
		GameObject g = Find(name);
		if (g == null) { Print("? nothing named " + name + " is on the screen"); return; }
		g.GetComponent<UIInput>().text = text;
	}

	static bool Under(GameObject g, string parent)
	{
		for (Transform t = g.transform.parent; t != null; t = t.parent)
			if (t.gameObject.name == parent) return true;
		return false;
	}

	static float Num(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		return PlayerLoop.SceneObjects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public void Wait(float seconds)
	{
		Frames(Math.Max(1, (int)Math.Round(seconds / PlayerLoop.FrameSeconds)));
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !PlayerLoop.QuitRequested; i++) PlayerLoop.Frame();
		if (PlayerLoop.QuitRequested) Quit();
	}

	/// <summary>The label texts that changed, each once with its final text.</summary>
	void Report()
	{
		foreach (UILabel l in UILabel.Changed.ToList())
			if (l && l.text.Length > 0) Print("[" + l.name + "] " + l.text);
		UILabel.Changed.Clear();
	}

	/// <summary>What is on the screen now: the open windows and cameras, the labels, the moles up, the droppings.</summary>
	public void Look()
	{
		var objects = PlayerLoop.SceneObjects.Where(g => g.activeInHierarchy).ToList();
		var shown = objects.Where(g => (g.name.Contains("Window") || g.name.Contains("Camera") || g.name.Contains("Info")) && g.transform.localScale.x > 0.01f);
		Print("shown: " + string.Join(", ", shown.Select(g => g.name)));
		Print("buttons on: " + string.Join(", ", MainScene.Buttons.Where(b => Pressable(b.Key)).Select(b => b.Key + " (" + b.Value + ")")));
		foreach (UILabel l in objects.SelectMany(g => g.GetComponents(typeof(UILabel))).Cast<UILabel>())
			if (l.text.Length > 0) Print("[" + l.name + "] " + l.text);
		var moles = objects.Where(g => g.transform.parent != null && g.transform.parent.gameObject.CompareTag("Hole") && g.transform.localScale.x > 0.01f).ToList();
		if (moles.Count > 0) Print("moles: " + string.Join(", ", moles.Select(g => g.name + " in " + g.transform.parent.name)));
		int plain = objects.Count(g => g.name == "unko(Clone)"), gold = objects.Count(g => g.name == "unko_Gold(Clone)");
		Print("droppings: " + plain + " plain, " + gold + " golden");
		UILabel.Changed.Clear();
	}

	/// <summary>As Unity's player on quit: OnApplicationQuit, then PlayerPrefs written out.</summary>
	public void Quit()
	{
		if (Done) return;
		Done = true;
		PlayerLoop.Broadcast("OnApplicationQuit", null);
		PlayerPrefs.Save();
	}

	static void Print(string s) { PlayerLoop.Output(s); }

	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Print("save folder: " + Application.persistentDataPath);
		var host = new GameHost();
		host.Report();
		string line;
		while (!host.Done && (line = Console.ReadLine()) != null) host.Do(line);
		host.Quit();
	}
}
