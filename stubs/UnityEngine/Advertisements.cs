// Stand-in for Unity Ads (an ad service): once initialized an ad is ready, and it plays to its
// end.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log ("Ads: initialized");
		}

		public static bool IsReady (string placementId) { return isInitialized; }

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Ads: " + placementId + " plays to its end");
			options.resultCallback (ShowResult.Finished);
		}
	}
}
