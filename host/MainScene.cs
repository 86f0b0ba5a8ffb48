// The host's part of the scene "main": what Unity's scene file and loader would hold. The scene's
// objects are blank placeholders (no art, no layout); the inspector values come from
// inspector.txt, shipped from src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class MainScene
{
	public static string InspectorFile = Path.Combine(AppContext.BaseDirectory, "inspector.txt");
	/// <summary>The scene's buttons and the message each sends; the covers and what each lies over.</summary>
	public static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>(), Covers = new Dictionary<string, string>();

	/// <summary>Builds the scene; Application.LoadLevel calls this again through PlayerLoop.SceneBuilder.</summary>
	public static void Build(string level)
	{
		if (level != "main") { Debug.LogError("no scene " + level); return; }
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		var gc = new GameObject("GameController");
		var scripts = new List<Component>
		{
			gc.AddComponent<GameMain>(), gc.AddComponent<DataSys>(), gc.AddComponent<TapUnko>(),
			gc.AddComponent<AudioSource>(), gc.AddComponent<AudioSource>()
		};
		var ads = new GameObject("printAds");
		scripts.Add(ads.AddComponent<printAds>());
		scripts.Add(ads.AddComponent<AdsManager>());
		// Objects the scripts find by name.
		GameObject charCG = GameObject.Blank("CharCG");
		charCG.AddComponent<UITexture>();
		charCG.AddComponent<UISprite>();
		GameObject.Blank("icon-Speaker").AddComponent<UISprite>();
		GameObject.Blank("Lbl_coin").AddComponent<UILabel>();
		// The dragon's two touch areas, which TapUnko tells apart by name (RyuTap, RyuTap2).
		GameObject.Blank("Unkoryu").AddComponent<Collider>();
		GameObject.Blank("hibu").AddComponent<Collider>();

		var inactive = new HashSet<string>();
		var layout = new List<string[]>();
		Apply(scripts, inactive, layout);
		foreach (Component c in scripts) Fill(c, inactive, 0);

		var main = (GameMain)scripts[0];
		var data = (DataSys)scripts[1];
		Rows(main.objItemCameraBG, "ItemList", data.itemListMax);
		Rows(main.objShopCamera, "ShopList", data.shop.Length);
		Rows(main.objMoguraCamera, "Hole", 9);
		Rows(main.objBattleCard, "BattleCard", data.card.Length);
		Buttons.Clear();
		Covers.Clear();
		foreach (string[] line in layout)
		{
			if (line[0] == "button") Buttons[line[1]] = line[2];
			else if (line[0] == "cover") Covers[line[1]] = line[2];
			else foreach (string child in Split(line[2]))
				(PlayerLoop.SceneObjects.FirstOrDefault(g => g.name == child && g.transform.parent == null) ?? GameObject.Blank(child)).transform.parent = PlayerLoop.SceneObjects.First(g => g.name == line[1]).transform;
		}
	}

	/// <summary>The host's add: a new blank object with the script, its inspector values and placeholders set before its Awake, as the scene's scripts get theirs.</summary>
	public static Component Add(string script)
	{
		GameObject g = GameObject.Blank(script);
		g.SetActive(false);
		Component c = g.AddComponent(script);
		var inactive = new HashSet<string>();
		if (c != null) { Apply(new List<Component> { c }, inactive); Fill(c, inactive, 0); }
		g.SetActive(true);
		return c;
	}

	/// <summary>The tagged rows the scripts search for, each with an ItemList numbered by its index.</summary>
	static void Rows(GameObject parent, string tag, int count)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject row = GameObject.Blank(tag + i);
			row.tag = tag;
			row.AddComponent<Collider>();
			row.AddComponent<ItemList>().objNumber = i;
			row.transform.parent = parent.transform;
		}
	}

	/// <summary>Every unset reference of a scene script gets a blank placeholder named after its field.</summary>
	static void Fill(Component owner, HashSet<string> inactive, int depth)
	{
		foreach (FieldInfo f in Serializer.Fields(owner.GetType()))
		{
			Type t = f.FieldType;
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (f.GetValue(owner) as Object == null) f.SetValue(owner, Placeholder(t, f.Name, inactive, depth));
			}
			else if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()) && f.GetValue(owner) is Array a)
			{
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) as Object == null) a.SetValue(Placeholder(t.GetElementType(), f.Name + i, inactive, depth), i);
			}
		}
	}

	static Object Placeholder(Type t, string name, HashSet<string> inactive, int depth)
	{
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{
			var asset = (Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
		GameObject g = GameObject.Blank(name);
		if (inactive.Contains(name)) g.SetActive(false);
		if (t == typeof(GameObject)) return g;
		Component c = g.GetComponent(t);
		if (c is MonoBehaviour && depth < 3) Fill(c, inactive, depth + 1);
		return c;
	}

	/// <summary>
	/// Reads inspector.txt: "Type.field = value", "Type.field[i].member = value",
	/// "Type.field[i].Script.member = value" (a script on a prefab the field holds),
	/// "Type.field.Length = n" (an array's size), "inactive = name | name" (placeholders the
	/// scene holds inactive) and the layout's "under", "button" and "cover" lines; lines of
	/// scripts not given are skipped. Array values are split on '|'; "@name" is a blank prefab of that name,
	/// "@name(Script,Script)" one carrying those scripts; for an object field, a plain name is the
	/// scene object of that name.
	/// </summary>
	static void Apply(List<Component> scripts, HashSet<string> inactive, List<string[]> layout = null)
	{
		int n = 0;
		foreach (string raw in File.ReadAllLines(InspectorFile))
		{
			n++;
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			int eq = line.IndexOf('=');
			string path = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			if (path == "inactive") { inactive.UnionWith(Split(value)); continue; }
			if (path.Contains(' ')) { layout?.Add(path.Split(' ').Append(value).ToArray()); continue; }
			string[] parts = path.Split('.');
			object target = scripts.FirstOrDefault(c => c.GetType().Name == parts[0]);
			if (target == null) continue;
			try { Set(target, parts.Skip(1).ToArray(), value); }
			catch (Exception e) { throw new InvalidDataException("inspector.txt line " + n + ": " + e.Message, e); }
		}
	}

	static void Set(object target, string[] path, string value)
	{
		for (int i = 0; ; i++)
		{
			if (target is GameObject prefab) { target = prefab.GetComponent(path[i]); continue; }
			string member = path[i];
			int index = -1;
			int bracket = member.IndexOf('[');
			if (bracket >= 0) { index = int.Parse(member.Substring(bracket + 1, member.Length - bracket - 2)); member = member.Substring(0, bracket); }
			FieldInfo f = target.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			bool last = i == path.Length - 1;
			if (last && index < 0) { f.SetValue(target, Convert(f.FieldType, value)); return; }
			object v = f.GetValue(target);
			if (path[i + 1] == "Length" && index < 0)
			{
				var old = (Array)v;
				Array grown = Array.CreateInstance(f.FieldType.GetElementType(), int.Parse(value));
				Array.Copy(old, grown, Math.Min(old.Length, grown.Length));
				f.SetValue(target, grown);
				Serializer.Fill(target);
				return;
			}
			var array = (Array)v;
			if (last) { array.SetValue(Convert(array.GetType().GetElementType(), value), index); return; }
			target = array.GetValue(index);
		}
	}

	static string[] Split(string value) { return value.Split('|').Select(s => s.Trim()).ToArray(); }

	static object Convert(Type t, string value)
	{
		if (t.IsArray)
		{
			string[] items = value.Length == 0 ? new string[0] : Split(value);
			Array a = Array.CreateInstance(t.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) a.SetValue(Convert(t.GetElementType(), items[i]), i);
			return a;
		}
		if (t == typeof(string)) return value;
		if (t == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
		if (t == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
		if (t == typeof(bool)) return bool.Parse(value);
		if (t == typeof(GameObject) && value.StartsWith("@")) return Prefab(value.Substring(1));
		if (t == typeof(GameObject)) return PlayerLoop.SceneObjects.First(g => g.name == value);
		if (typeof(Component).IsAssignableFrom(t)) return PlayerLoop.SceneObjects.First(g => g.name == value).GetComponent(t);
		throw new InvalidDataException("cannot set a " + t.Name + " from '" + value + "'");
	}

	/// <summary>A blank prefab (an asset, not in the scene) with the engine parts a prefab carries and the named scripts.</summary>
	static GameObject Prefab(string spec)
	{
		int open = spec.IndexOf('(');
		string name = open < 0 ? spec : spec.Substring(0, open);
		GameObject g = GameObject.BlankPrefab(name);
		if (open >= 0)
			foreach (string script in spec.Substring(open + 1).TrimEnd(')').Split(','))
				g.AddComponent(script.Trim());
		return g;
	}
}
