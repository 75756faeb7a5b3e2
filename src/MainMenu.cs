/*
 * Main menu controller: it shows MoPub ads while the Ads preference is 0, sets up the rewarded
 * video and the in-app store, and routes button presses to scene loads. Career and free mode share
 * the CarSelection scene and differ only in the FreeMode preference, which later scenes read.
 * Escape opens the exit dialog, and the dialog's yes and no buttons quit the app or close it.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject exitDialog;
	public GameObject loadingImage;
	public GameObject SceneModeSelection;
    public GameObject removeAds;
    public InAppStore inAppStore;
    /// <summary>
    /// Static, so it outlives scene reloads and the store initializer runs once per app run rather
    /// than on each return to the menu.
    /// </summary>
    public static bool firstTime = false;

	void Awake()
	{
        // Ads at 0 shows the banner and preloads the interstitial that Escape displays; once a
        // purchase sets it to 1, Update hides the removeAds button.
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
            MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        }
        MoPubAndroid.initializeRewardedVideo();
	
        if (!firstTime)
        {
            firstTime = true;
            // Needs an InAppStore component on this same GameObject; the serialized inAppStore
            // field is used only for purchases.
            gameObject.transform.GetComponent<InAppStore>().SoomlaInitializer();
        }
	}

	void Start ()
	{
		exitDialog.SetActive(false);
		loadingImage.SetActive(false);
		SceneModeSelection.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("Ads") == 0)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
            }
            exitDialog.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Ads") == 1 && removeAds.activeSelf)
        {
            removeAds.SetActive(false);
        }
	}

	public void CareerModeClicked()
	{
		SceneModeSelection.SetActive (false);
		// 0 selects career mode; LevelSelection, SignalDetector and both timers branch on this
		// key.
		PlayerPrefs.SetInt("FreeMode",0); 
	    loadingImage.SetActive(true);
		Application.LoadLevel("CarSelection");	
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Vehicle_Selection);
	}

    public void OnRemoveAds()
    {
        inAppStore.purchaseInApp("com.realmanualbus.removeads");
    }

    public void OnPlayClicked()
    {
        SceneModeSelection.SetActive(true);
    }

	public void OnFreeModeClicked()
	{
		SceneModeSelection.SetActive (false);
		// 1 selects free mode, so the timers skip per-level countdowns.
		PlayerPrefs.SetInt("FreeMode",1); 
		loadingImage.SetActive(true);
		Application.LoadLevel("CarSelection");
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Vehicle_Selection);


	}

	public void onCrossButtonClicked()
	{
		SceneModeSelection.SetActive (false);
	}


	public void OnMoreApps()
	{
		AGameUtils.moreAppsLink ();

	}

	public void OnYes()
	{
		Application.Quit();
	}

	public void OnNo()
	{
		exitDialog.SetActive(false);
	}

}
