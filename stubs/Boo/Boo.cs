// Replacement for the Boo runtime (Boo.Lang, Boo.Lang.Runtime) and UnityScript.Lang: the generator
// bases that compiled UnityScript coroutines derive from, string addition, and the parse builtins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang
{
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;
		protected int _state;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }
		public abstract bool MoveNext();
		public virtual void Reset() { _state = 0; }
		public virtual void Dispose() { }

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}
		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's + where one side is a string: both joined as text.</summary>
		public static string op_Addition(object lhs, object rhs) { return Text(lhs) + Text(rhs); }
		static string Text(object o) { return o is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : o?.ToString(); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The leading whole number of the text (0 if none), as UnityScript's parseInt.</summary>
		public static int parseInt(string value)
		{
			string s = (value ?? "").Trim();
			int end = 0;
			if (end < s.Length && (s[end] == '-' || s[end] == '+')) end++;
			while (end < s.Length && char.IsDigit(s[end])) end++;
			int.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int r);
			return r;
		}
		public static int parseInt(float value) { return (int)value; }
		public static int parseInt(int value) { return value; }
		public static float parseFloat(string value)
		{
			float.TryParse((value ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float r);
			return r;
		}
		public static float parseFloat(int value) { return value; }
		public static float parseFloat(float value) { return value; }
	}

	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
		public static int get_length(string s) { return s.Length; }
	}
}
