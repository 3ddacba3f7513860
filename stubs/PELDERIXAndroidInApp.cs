// Stand-in for the Android in-app billing plug-in: there is no store here, so a purchase is never paid
// and the listener is never called.
using UnityEngine;

namespace PELDERIXAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string Id);
	}

	public class AndroidInAppPurchases
	{
		public static void PurchaseItem (string id, IinAppPurchaseEvents listener)
		{
			Debug.Log ("InApp: " + id + " not paid");
		}
	}
}
