// Stand-in for the Unity Ads service, not a rebuild of it: an ad shown prints its zone, and the viewer's
// outcome is the one the host sets in result.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		/// <summary>How the viewer ends the ads shown from now on.</summary>
		public static ShowResult result = ShowResult.Finished;
		static bool initialized;

		public static void Initialize (string gameId) => initialized = true;
		public static bool isReady (string zone) => initialized;

		public static void Show (string zone, ShowOptions options = null) {
			Console.WriteLine ("ad: Unity Ads " + zone);
			options?.resultCallback?.Invoke (result);
		}

		internal static void Reset () {
			initialized = false;
			result = ShowResult.Finished;
		}
	}
}
