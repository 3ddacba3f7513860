// Stand-in for the ad service's SDK: it shows no ads and logs what the game asks of it. Removed ads are
// kept in PlayerPrefs, as the service keeps them on the device.
using UnityEngine;

namespace PelderixAdSdk
{
	public class MelrovikAds
	{
		public static void getInterestitial (string placement)
		{
			Debug.Log ("Ads: interstitial " + placement);
		}

		public static void getExitAd (string placement)
		{
			Debug.Log ("Ads: exit ad " + placement);
		}

		public static void logScreen (string screen)
		{
			Debug.Log ("Ads: screen " + screen);
		}

		public static void sendAppInvite (string title, string message)
		{
			Debug.Log ("Ads: app invite " + title + ": " + message);
		}

		public static void removeAllAds ()
		{
			PlayerPrefs.SetInt ("MelrovikAdsRemoved", 1);
		}

		public static bool areAllAdsRemoved ()
		{
			return PlayerPrefs.GetInt ("MelrovikAdsRemoved") == 1;
		}
	}
}
