// Stand-in for the Unity Ads service (UnityEngine.Advertisements): there is no ad service here.
// It is not supported and never ready; only a test's own call may make an ad ready and say how it ended.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready;
		static ShowResult result;

		public static bool isSupported { get { return false; } }
		public static bool allowPrecache { get; set; }
		public static bool isInitialized { get; private set; }
		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool isReady() { return ready; }
		public static bool isReady(string zoneId) { return ready; }

		/// <summary>For a test only: the next ad is ready and ends with this result.</summary>
		public static void SetReadyForTest(ShowResult nextResult) { ready = true; result = nextResult; }

		public static void Show(string zoneId, ShowOptions options)
		{
			if (!ready) return;
			ready = false;
			options?.resultCallback?.Invoke(result);
		}
	}
}
