// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs (real, in a file), Resources,
// input, screen, GUI, physics picking, logging, and blank assets and engine components (no renderer,
// no sound device: they keep their values and report what they would do).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		/// <summary>The environment variable that points the save folder at a folder of this machine.</summary>
		public const string DataPathVariable = "GAME_DATA_PATH";
		/// <summary>
		/// Always LinuxPlayer, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath
		{
			get
			{
				// The folder comes from GAME_DATA_PATH, or else savedata under the current
				// directory, and each read creates it, unlike Unity, which uses a per-platform
				// folder for the company and product.
				string p = Environment.GetEnvironmentVariable(DataPathVariable);
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "savedata");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { PlayerLoop.pendingLevel = name; loadedLevelName = name; }
		/// <summary>
		/// This only sets QuitRequested and prints a line, and the loop keeps running until the
		/// host stops it, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() { PlayerLoop.QuitRequested = true; PlayerLoop.Output("[Application] Quit"); }
		public static void OpenURL(string url) { PlayerLoop.Output("[Application] OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int f = Math.Max(1, superSize);
			string path = Path.Combine(persistentDataPath, filename);
			// Without a renderer the file is an all-black PNG of the screen size times superSize,
			// unlike Unity, which saves the rendered frame.
			File.WriteAllBytes(path, new Texture2D(Screen.width * f, Screen.height * f).EncodeToPNG());
			PlayerLoop.Output("[Application] CaptureScreenshot " + path);
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	/// <summary>PlayerPrefs kept in a plain file (key, type, value a line) under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					values = new Dictionary<string, string>();
					loadedFrom = path;
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		/// <summary>
		/// Every value is kept as text, whatever its type, so GetString on a key set with SetInt
		/// returns the digits, unlike Unity, which keeps the types apart and returns the default.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		/// <summary>
		/// Only Save and DeleteAll write the file, so values set after the last Save are lost when
		/// the process ends, unlike Unity, which also saves on quit.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	/// <summary>TextAssets from Resources/&lt;path&gt;.txt beside the binaries; any other asset is a blank placeholder.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (loaded.TryGetValue(key, out Object o)) return o;
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				string file = Path.Combine(Root, path + ".txt");
				if (File.Exists(file)) o = new TextAsset(File.ReadAllText(file)) { name = name };
				else if (type == typeof(TextAsset)) return null;
			}
			if (o == null)
			{
				// A missing asset gives a blank placeholder rather than null as in Unity; only a
				// TextAsset request without its file gives null.
				if (type == typeof(GameObject) || type == typeof(Object)) o = GameObject.BlankPrefab(name);
				else
				{
					o = (Object)Activator.CreateInstance(type);
					o.name = name;
				}
			}
			return loaded[key] = o;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset() : this("") { }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public float length { get { return 0; } }
		public int samples { get { return 0; } }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB = 3 }

	public class Texture2D : Texture
	{
		public Texture2D() : this(1, 1) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>No renderer: a blank (black) image of the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(new byte[width * 3], 0, width * 3); }
			var z = new MemoryStream();
			using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			Be(ihdr, 0, width); Be(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Be(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Be(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			Be(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	/// <summary>No particles: a system plays from its creation for its duration (Unity's default 5 s), or until it is stopped.</summary>
	public class ParticleSystem : Component
	{
		readonly float start = Time.time;
		bool stopped;
		const float Duration = 5;
		public bool isPlaying { get { return !stopped && Time.time - start < Duration; } }
		public void Stop() { stopped = true; }
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		/// <summary>
		/// material and sharedMaterial are one object here, unlike Unity, where material makes a
		/// copy for this renderer.
		/// </summary>
		public Material material { get { return _material ?? (_material = new Material { name = name }); } set { _material = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;
		/// <summary>
		/// The force is added straight to velocity, ignoring mass and the time step, and there is
		/// no simulation, unlike Unity's physics.
		/// </summary>
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z); }
	}

	/// <summary>Plays nothing: it keeps the clip, volume and state the scripts read back.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public class AnimationState
	{
		public float speed = 1, time;
		public string name;
	}

	/// <summary>No animation data: a clip "plays" for no time; the name and speed are kept.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name }; }
		}
		public string lastPlayed { get; private set; }
		public bool isPlaying { get { return false; } }
		public bool IsPlaying(string name) { return false; }
		public bool Play() { return true; }
		public bool Play(string name) { lastPlayed = name; return true; }
		public void CrossFade(string name) { lastPlayed = name; }
		public void CrossFade(string name, float fadeLength) { lastPlayed = name; }
		public void Stop() { }
		public void Stop(string name) { }
	}

	public class Camera : Behaviour
	{
		public float depth, orthographicSize = 1, fieldOfView = 60;
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g != null ? g.GetComponent<Camera>() : null;
			}
		}
		public static Camera current { get { return main; } }
		public Rect rect = new Rect(0, 0, 1, 1);
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
		/// <summary>No projection: screen and world points are the same plain values.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	/// <summary>No physics: a ray hits the object the host's tap names, if it is active and has a collider (a blank placeholder has one).</summary>
	public static class Physics
	{
		/// <summary>
		/// The ray is ignored, as is distance in the overload.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			GameObject g = Input.tapTarget;
			if (g == null || !g.activeInHierarchy) return false;
			Collider c = g.GetComponent<Collider>();
			if (c == null || !c.enabled) return false;
			hit.collider = c;
			hit.point = g.transform.position;
			return true;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit); }
	}

	public enum KeyCode { None, Escape, Menu, Home, Return, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys and touches the host sets for one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		internal static GameObject tapTarget;
		public static Vector3 mousePosition { get; private set; }

		public static void PressKey(KeyCode key) { keys.Add(key); }
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touches.Add(new Touch { position = position, phase = phase });
			mousePosition = position;
		}
		/// <summary>Names the object that the next raycasts hit (the host's tap).</summary>
		public static void SetTapTarget(GameObject target) { tapTarget = target; }
		internal static void Clear() { keys.Clear(); touches.Clear(); GUI.Clear(); }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// GetKeyDown is true for every frame the key is pressed, as GetKey is, and GetKeyUp is
		/// always false, unlike Unity, which tracks press and release edges.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetMouseButtonDown(int button) { return touches.Any(t => t.phase == TouchPhase.Began); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 640 by 1136.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>Immediate-mode GUI: a Button is true in the frame the host clicks its text; text areas are printed.</summary>
	public static class GUI
	{
		static readonly HashSet<string> clicked = new HashSet<string>();
		static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
		public static void Click(string text) { clicked.Add(text); }
		internal static void Clear() { clicked.Clear(); }

		public static bool Button(Rect position, string text) { return clicked.Remove(text); }
		public static string TextArea(Rect position, string text)
		{
			string key = position.x + "," + position.y;
			if (!shown.TryGetValue(key, out string old) || old != text) { shown[key] = text; PlayerLoop.Output("[GUI] " + text); }
			return text;
		}
		public static void Label(Rect position, string text) { TextArea(position, text); }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Output(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { PlayerLoop.Output("[Warning] " + message); }
		public static void LogError(object message) { PlayerLoop.Output("[Error] " + message); }
		public static void LogException(Exception e) { PlayerLoop.Output("[Exception] " + e); }
	}
}
