/*
 * Starts Heyzap ads on Start and immediately shows an interstitial with an empty tag, while Update
 * does nothing.
 */
using UnityEngine;

[System.Serializable]
public class HeyZap : MonoBehaviour
{
	public void Start()
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
	}

	public void Update()
	{
	}
}
