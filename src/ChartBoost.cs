/*
 * Initializes the Chartboost binding on Start and shows the "Default" interstitial, then shows it
 * again whenever Escape is released.
 */
using UnityEngine;

[System.Serializable]
public class ChartBoost : MonoBehaviour
{
	public void Start()
	{
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
	}

	public void Update()
	{
		// GetKeyUp is true only on the release frame, so holding Escape requests one interstitial.
		if (Input.GetKeyUp(KeyCode.Escape))
			Chartboost.CBBinding.showInterstitial("Default");
	}
}
