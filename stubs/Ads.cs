// Stand-ins for the ad SDKs (Chartboost, Heyzap, the AdMob banner and its Java interstitial plugin):
// they show nothing and only record each ad that would be shown, as an "ad:" line of the engine.
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		internal static bool ready;

		public static void init(string appId, string appSignature) { ready = true; }

		/// <summary>Shown only after init.</summary>
		public static void showInterstitial(string location)
		{
			if (ready)
				Engine.ads.Add("chartboost interstitial " + location);
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start(string publisherId, int flags) { started = true; }
}

public static class HZInterstitialAd
{
	/// <summary>Shown only after HeyzapAds.start.</summary>
	public static void show(string tag)
	{
		if (HeyzapAds.started)
			Engine.ads.Add("heyzap interstitial" + (tag == "" ? "" : " " + tag));
	}
}

/// <summary>The AdMob banner component: shown at Start, hidden by the menus' HideBanner message.</summary>
public class AdmobBanner : MonoBehaviour
{
	void Start() { Engine.ads.Add("admob banner"); }

	void HideBanner() { Engine.ads.Add("admob banner hidden"); }
}

namespace com.example.googleplayplugin
{
	/// <summary>The Java plugin that AdmobInterstitial reaches through AndroidJavaObject.</summary>
	public class playads
	{
		string loaded;

		/// <summary>Asks for one interstitial for the unit id; the stand-in has it at once.</summary>
		public void playintads(string unitId) { loaded = unitId; }

		public bool isInterstitialLoaded() { return loaded != null; }

		/// <summary>Shows the loaded interstitial and uses it up.</summary>
		public void displayInterstitial()
		{
			if (loaded != null)
				Engine.ads.Add("admob interstitial " + loaded);
			loaded = null;
		}
	}
}
