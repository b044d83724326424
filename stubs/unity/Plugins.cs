// Plain stand-ins for the three plug-ins the scripts call: Google Play Games, Google Analytics v3 and
// Easy Google Mobile Ads. None reaches a service; each prints what the player would see.
using UnityEngine;

namespace GooglePlayGames {
public class PlayGamesPlatform {
	public static bool DebugLogEnabled;
	public static PlayGamesPlatform Instance { get; private set; }

	public static PlayGamesPlatform Activate() => Instance = new PlayGamesPlatform();

	public void ShowLeaderboardUI(string leaderboardId) => Engine.Print("leaderboard " + leaderboardId);
}
}

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) => Engine.Print("analytics " + title);
}

public static class EasyGoogleMobileAds {
	static readonly InterstitialManager manager = new InterstitialManager();

	public static InterstitialManager GetInterstitialManager() => manager;

	public class InterstitialManager {
		string prepared;

		public void PrepareInterstitial(string adUnitId) => prepared = adUnitId;

		public void ShowInterstitial() {
			if (prepared != null) Engine.Print("interstitial " + prepared);
			prepared = null;
		}
	}
}
