/*
 * Runs the main menu. On start it counts visits to show the rate dialog on every third visit while
 * unrated. It requests interstitials depending on the rated state, the Ads flag and whether the
 * player came back from gameplay, then tweens the buttons into place. Button handlers play the
 * click sound and route through the loading scene via NextScene, open store pages, send feedback
 * through an Android plugin, or start the remove-ads purchase. A successful purchase sets the Ads
 * flag and hides that button. The rate dialog and the menu buttons are toggled together.
 */
using UnityEngine;

using UnityEngine.UI;
public class MainMenuScript : MonoBehaviour ,PELDERIXAndroidInApp.IinAppPurchaseEvents
{


	public RectTransform PlayButton;
	public RectTransform RateButton;
	public RectTransform MoreButton;
	public RectTransform RemoveAds;
	public RectTransform Invite;
	public GameObject RateDialog;

	/// <summary>
	/// Runs before Start, so the buttons are shown and their tweens started before Start decides
	/// whether to show the rate dialog. It also resets the shared gameplay state in GameConstants.
	/// </summary>
	void Awake(){
		HideRateDialog ();
		GameConstants.inGame = false;
		GameConstants.currentCheckPoint = 0;
	}

	// Use this for initialization
	void Start () {
		int showRateDialogCount = PlayerPrefs.GetInt ("ShowRateDialog",1);
		int AlreadyRated = PlayerPrefs.GetInt("AlreadyRated");
		if (AlreadyRated == 0) {
			// The counter defaults to 1 and is incremented after this check, so the dialog appears
			// on the 3rd, 6th, 9th and later starts while unrated.
			if (showRateDialogCount % 3 == 0) {
				ShowRateDialog();
			}
		} else {
			// Once rated, the back-to-menu interstitial is requested only when returning from
			// gameplay and ads have not been removed (Ads is not 1).
			if(GameConstants.wasInGamePlay &&(PlayerPrefs.GetInt ("Ads",0)!=1)){
				PelderixAdSdk.MelrovikAds.getInterestitial("BackToMenu");
			}
		}

		showRateDialogCount++;
		PlayerPrefs.SetInt ("ShowRateDialog", showRateDialogCount);

		// Clears the flag set by PlayButtonClicked. On any other entry into the menu, the
		// main-menu interstitial is requested instead when ads are still on.
		if(GameConstants.wasInGamePlay){
			GameConstants.wasInGamePlay = false;
		}else{
			if (PlayerPrefs.GetInt ("Ads",0)!=1){
				print("MainMenuAds");
				PelderixAdSdk.MelrovikAds.getInterestitial("MainMenu");
			}
		}
		
		PelderixAdSdk.MelrovikAds.logScreen ("MainMenu");

		if (PelderixAdSdk.MelrovikAds.areAllAdsRemoved ())
		{
			RemoveAds.gameObject.SetActive(false);
		}


		// Skipped while the rate dialog is visible; HideRateDialog starts the animations when the
		// dialog is dismissed.
		if (!RateDialog.activeInHierarchy) {
			playAnimations();
		}
	}


	private void playAnimations()
	{
		// The buttons slide to fixed anchored positions over 0.6 s with staggered delays of 1.5 to
		// 3 s. The play button then pulses between its scale and 1.05 indefinitely.
		LeanTween.move(PlayButton,new Vector2(111.0f,-31.9f),0.6f).setEase(LeanTweenType.linear).setDelay(1.5f);
		LeanTween.move(RateButton,new Vector2(111.0f,-195.1f),0.6f).setEase(LeanTweenType.linear).setDelay(3.0f);
		LeanTween.move(MoreButton,new Vector2(111.0f,-113.7f),0.6f).setEase(LeanTweenType.linear).setDelay(2.5f);
		LeanTween.move(RemoveAds,new Vector2(-111.3f,-266.0f),0.6f).setEase(LeanTweenType.linear).setDelay(3.0f);
		LeanTween.move(Invite,new Vector2(-111.3f,-200.0f),0.6f).setEase(LeanTweenType.linear).setDelay(3.0f);
		LeanTween.scale(PlayButton,new Vector2(1.05f,1.05f),0.6f).setEase(LeanTweenType.easeInQuad).setLoopPingPong();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PelderixAdSdk.MelrovikAds.getExitAd("MainMenu");		
		}

	}


	public void PlayButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		// Marks the trip into gameplay so the next menu Start takes the back-to-menu interstitial
		// path and skips the main-menu one.
		GameConstants.wasInGamePlay = true;
		PlayerPrefs.SetString("NextScene","LevelSelection");
		Application.LoadLevel ("Loading");
		
	}

	public void CarSelectionButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		PlayerPrefs.SetString("NextScene","TaxiSelection");
		Application.LoadLevel ("Loading");
	}

	public void RatebuttonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		// Stored before opening the store, so the rate dialog stops appearing on later starts.
		PlayerPrefs.SetInt("AlreadyRated",1);	
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.elritro.offroad.cargo.truckdriving");
		HideRateDialog ();

	}

	public  void MoreAppsButtonClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		GameObject.Find("buttonclick").audio.Play();
	}

	public void NotNowButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		HideRateDialog ();

	}
	public void FeedBackButtonClicked(){		
		AndroidJavaClass mcls = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		// Gets the plugin's static "instance", then calls sendEmail with the subject, package id,
		// version and recipient; this works only on Android.
		AndroidJavaObject act = mcls.CallStatic<AndroidJavaObject> ("instance");
		act.Call ("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT, "com.elritro.offroad.cargo.truckdriving",
		          AdNetworkID_Android.EMAIL_VERSION, "feedback@mail.example");
		GameObject.Find("buttonclick").audio.Play();
		HideRateDialog ();
	}

	public void RemoveAdsButtonClicked()
	{
		
		handlerIAPItem ("com.elritro.offroad.cargo.truckdriving.remove_ads");

	}
	
	
	/// <summary>
	/// Purchase callback from the in-app purchase interface. The Ads value of 1 is what Start reads
	/// to suppress interstitials.
	/// </summary>
	public void PurchaseSuccessful(string Id) {
		PlayerPrefs.SetInt ("Ads", 1);
		RemoveAds.gameObject.SetActive(false);
		
		PelderixAdSdk.MelrovikAds.removeAllAds ();
	}
	
	public void handlerIAPItem(string id)
	{
		// Passes this component as the listener, so PurchaseSuccessful is called back.
		PELDERIXAndroidInApp.AndroidInAppPurchases.PurchaseItem (id, this);
	}


	private void ShowRateDialog()
	{
		// Hides the menu buttons so only the rate dialog is visible.
		HideAll ();
		RateDialog.SetActive (true);
	}

	private void HideRateDialog()
	{
		ShowAll ();
		playAnimations();
		RateDialog.SetActive (false);
	}
	private void HideAll()
	{
		PlayButton.gameObject.SetActive (false);
		RateButton.gameObject.SetActive (false);
		MoreButton.gameObject.SetActive (false);
		Invite.gameObject.SetActive (false);
		RemoveAds.gameObject.SetActive (false);
	}

	private void ShowAll()
	{
		PlayButton.gameObject.SetActive (true);
		RateButton.gameObject.SetActive (true);
		MoreButton.gameObject.SetActive (true);
		Invite.gameObject.SetActive (true);
		// RemoveAds is re-shown only while ads are still active, so it stays hidden after a
		// purchase.
		if (!PelderixAdSdk.MelrovikAds.areAllAdsRemoved ()) {
			RemoveAds.gameObject.SetActive (true);
		}
	}

	public void InviteFriendsButtonClick()
	{
		PelderixAdSdk.MelrovikAds.sendAppInvite ("Heavy Cargo Tractor Truck",
		                                    "I am playing this game. You should also try it. Download Now.");
	}

}
