/*
 * Creates a Java ad object in Awake and asks it to load an interstitial, then polls it every frame
 * and displays the interstitial once it is loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
		static AdmobInterstitial s_Controller;
		static AndroidJavaObject jo;
		static int iTime;
    public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	
		public void Awake ()
		{
				s_Controller = this;
				jo = new AndroidJavaObject ("com.example.googleplayplugin.playads", new object[0]);
				jo.Call ("playintads", new object[] { InterUnit_Id });
		}



		public bool bol_;

		public AdmobInterstitial ()
		{
				bol_ = true;
		}

		public void Update ()
		{
						if (jo.Call<bool> ("isInterstitialLoaded", new object[0]) && bol_) {
								// bol_ is cleared before the display call, so the interstitial is
								// shown only once per instance.
								bol_ = false;
								jo.Call ("displayInterstitial", new object[0]);
						}

		}
}
