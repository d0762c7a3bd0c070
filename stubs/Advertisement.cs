// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network runs here.
// An ad is ready once Unity Ads was initialized with a game id; showing one logs its zone.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		// True, as on a phone; a test may set it false.
		public static bool isSupported = true;
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = !string.IsNullOrEmpty(gameId);
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show(string zoneId)
		{
			Debug.Log("Advertisement shows " + zoneId);
		}
	}
}
