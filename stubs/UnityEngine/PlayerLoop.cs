// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, the frame loop on a simulated clock,
// coroutines, Unity's serializer defaults, and Time. The host drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Start(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return PlayerLoop.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.Method(GetType(), methodName, value);
			if (m == null) return null;
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return r is IEnumerator e ? StartCoroutine(e) : null;
		}
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		/// <summary>
		/// The delayed call runs as a coroutine, so StopAllCoroutines cancels it too, unlike Unity,
		/// where only CancelInvoke stops an Invoke.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(Delayed(methodName, time)); }
		IEnumerator Delayed(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName, null, true);
		}

		internal override void OnWake() { Call("Awake", null, false); }
		internal override void OnEnabled() { Call("OnEnable", null, false); }
		internal override void OnDisabled() { Call("OnDisable", null, false); }

		/// <summary>Calls a message method by name; an IEnumerator result runs as a coroutine, as Unity does.</summary>
		internal bool Call(string methodName, object value, bool withArg)
		{
			MethodInfo m = PlayerLoop.Method(GetType(), methodName, value);
			if (m == null) return false;
			object r;
			try
			{
				r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			if (r is IEnumerator routine) StartCoroutine(routine);
			return true;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	/// <summary>
	/// Yielding this resumes in the next frame's coroutine pass, just as a null yield does, unlike
	/// Unity, which resumes it at the end of the same frame after rendering and OnGUI.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> routine = new Stack<IEnumerator>();
		internal bool done;
		internal object waitingOn;
		internal double resumeAt;
		internal int readyFrame;
	}
	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// The operation always reports that it is finished, with progress 1, unlike Unity, which
		/// reports the real state of the load.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)PlayerLoop.time; } }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// This counts simulated seconds, FrameSeconds per frame whatever timeScale is, rather than
		/// wall time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)PlayerLoop.realTime; } }
		public static int frameCount { get { return PlayerLoop.frame; } }
	}

	/// <summary>
	/// The engine's player loop, driven by the host: the scene's objects, one frame at a time on a
	/// simulated clock, coroutines, delayed Destroy and LoadLevel.
	/// </summary>
	public static class PlayerLoop
	{
		/// <summary>
		/// The clock advances by this fixed step on each Frame call (1/30 s, times timeScale, for
		/// Time.time and deltaTime), unlike Unity, which measures the wall time that has elapsed.
		/// </summary>
		public static float FrameSeconds = 1f / 30;
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Builds a scene by name into the (cleared) scene; set by the host.</summary>
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;
		internal static double time, realTime;
		internal static int frame;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;

		public static IEnumerable<GameObject> SceneObjects { get { return Objects.ToList(); } }

		/// <summary>While a scene loads, Awake and OnEnable wait until the whole scene is there, as in Unity.</summary>
		public static bool Loading { get; private set; }
		public static void BeginLoad() { Loading = true; }
		public static void EndLoad()
		{
			Loading = false;
			foreach (GameObject g in Objects.Where(o => o.transform.parent == null).ToList()) g.Activate(true);
		}

		/// <summary>Clears the scene, the clock and the input, as a fresh start of the player.</summary>
		public static void Reset()
		{
			ClearScene();
			time = realTime = 0;
			frame = 0;
			Time.timeScale = 1;
			QuitRequested = false;
			pendingLevel = null;
			Input.Clear();
		}

		public static void ClearScene()
		{
			foreach (GameObject g in Objects.Where(o => o.transform.parent == null).ToList()) g.DestroyNow();
			Objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
		}

		public static void LoadLevelNow(string name)
		{
			ClearScene();
			BeginLoad();
			try { SceneBuilder?.Invoke(name); }
			finally { EndLoad(); }
		}

		internal static void Add(GameObject g)
		{
			foreach (GameObject o in g.Hierarchy())
			{
				if (o.inScene && Objects.Contains(o)) continue;
				o.inScene = true;
				Objects.Add(o);
			}
		}
		internal static void Remove(GameObject g) { Objects.Remove(g); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		internal static MethodInfo Method(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + (value == null ? "" : "/1");
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
			var found = type.GetMethods(all).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
			m = found.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)) ?? found.FirstOrDefault(x => x.GetParameters().Length == 0);
			return methods[key] = m;
		}

		/// <summary>Runs one frame: Start, Update, coroutines, OnGUI, then the Destroy and LoadLevel that fell due.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			time += Time.deltaTime;
			realTime += FrameSeconds;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; b.Call("Start", null, false); }
			foreach (MonoBehaviour b in live)
				if (b.started && b.isActiveAndEnabled && !b.destroyed) b.Call("Update", null, false);
			foreach (Coroutine c in coroutines.ToList()) if (Due(c)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Live())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) b.Call("OnGUI", null, false);
			foreach (var d in destroyQueue.ToList())
				if (d.Value <= time) { destroyQueue.Remove(d); d.Key.DestroyNow(); }
			Input.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		/// <summary>Sends an engine message (OnApplicationPause, OnApplicationQuit...) to every live script.</summary>
		public static void Broadcast(string message, object value)
		{
			foreach (MonoBehaviour b in Live()) if (!b.destroyed) b.Call(message, value, true);
		}

		static List<MonoBehaviour> Live()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			if (routine == null) { c.done = true; return c; }
			c.routine.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner)) c.done = true;
		}

		static bool Due(Coroutine c)
		{
			if (c.done) return false;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
			if (frame < c.readyFrame) return false;
			if (c.waitingOn is Coroutine other) return other.done;
			return time + 1e-6 >= c.resumeAt;
		}

		static void Step(Coroutine c)
		{
			while (c.routine.Count > 0 && !c.done)
			{
				IEnumerator top = c.routine.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; return; }
				if (!more) { c.routine.Pop(); continue; }
				object y = top.Current;
				c.waitingOn = y;
				c.readyFrame = frame + 1;
				c.resumeAt = 0;
				if (y is WaitForSeconds w) c.resumeAt = time + w.seconds;
				else if (y is IEnumerator nested) { c.routine.Push(nested); c.waitingOn = null; continue; }
				return;
			}
			c.done = true;
		}
	}

	/// <summary>Unity's serializer: serialized fields of a loaded or added component are never null.</summary>
	public static class Serializer
	{
		public static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f)) yield return f;
		}
		static bool Serialized(FieldInfo f)
		{
			if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		public static void Fill(object target) { Fill(target, 0); }
		static void Fill(object target, int depth)
		{
			if (depth > 6) return;
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				object v = f.GetValue(target);
				if (v == null) v = Make(f.FieldType, depth);
				if (v is Array a && !typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) == null) a.SetValue(Make(a.GetType().GetElementType(), depth), i);
				if (v != null) f.SetValue(target, v);
			}
		}
		static object Make(Type t, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
			{
				object o = Activator.CreateInstance(t);
				Fill(o, depth + 1);
				return o;
			}
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type t) { type = t; }
	}
}
