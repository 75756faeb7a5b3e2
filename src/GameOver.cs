/*
 * Runs the end-of-level screen. Start reads the outcome string that the gameplay scene stored
 * under the GameOver key, opens the matching dialog, plays a sound, and then clears FreeMode. A
 * level win may raise UnlockedLevel and also counts toward the rate-us prompt through the CallRU
 * counter, while the RateUs flag turns that prompt off for good. The Restart and Next handlers
 * load the scene one build index before this one, so the gameplay scene must sit right before this
 * scene in the build order. Update hides the ad-removal buttons once the Ads flag is 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {


    public GameObject restart2;
    public GameObject rateUsDialog;
    public GameObject levelCompleteDialogue;
    public GameObject levelFailDialogue;
    public GameObject TimesUpDialogue;
    public GameObject TrafficSignalViolation;
    public GameObject Violation1TurnwithouIndicator;
    public GameObject Violation2IndicatorNotSwitchedOff;
    public GameObject NextButton;
    public AudioClip levelComplete, levelFail;
    public AudioSource audioSource;

    /// <summary>
    /// Update reads elements 0 to 5, so this array needs at least six entries.
    /// </summary>
    public GameObject[] removeAds;
    public InAppStore inAppStore;

    void Awake () {

    }

	// Use this for initialization
	void Start () {

        // An Ads value of 0, which is also the default when the key is unset, shows an
        // interstitial. A value of 1 is the one that makes Update hide the remove-ads buttons.
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
            MoPubAds.hideBanner(false);
        }

        GameStatus();

        // Cleared after GameStatus so the next gameplay scene starts in career mode unless
        // FreeMode is set again before it loads.
        PlayerPrefs.SetInt("FreeMode", 0);
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("Ads") == 1)
        {
            // The flag is checked every frame, but the loop only runs while any of the first six
            // buttons is still showing.
            if (removeAds[0].activeSelf || removeAds[1].activeSelf || removeAds[2].activeSelf || removeAds[3].activeSelf || removeAds[4].activeSelf || removeAds[5].activeSelf)
            {
                foreach (GameObject removeAd in removeAds)
                {
                    removeAd.SetActive(false);
                }
            }
        }
    }

    public void OnRemoveAds()
    {
        inAppStore.purchaseInApp("com.realmanualbus.removeads");

    }

    void GameStatus()
    {
        Debug.Log(PlayerPrefs.GetString("GameOver"));
        // Branches are tested in order, and only the first matching substring opens a dialog. An
        // outcome string that matches none of them leaves every dialog closed.
        if (PlayerPrefs.GetString("GameOver").Contains("LevelComplete"))
        {
            // The level is unlocked only when the finished level is the highest unlocked one, and
            // never past the last level. Replaying an older level leaves UnlockedLevel unchanged.
            if (PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("UnlockedLevel") < GameConfigurations.TotalLevels)
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }

            levelCompleteDialogue.SetActive(true);
            audioSource.PlayOneShot(levelComplete);
            // Next is hidden on the last level.
            if (PlayerPrefs.GetInt("LevelID") == GameConfigurations.TotalLevels)
            {
                NextButton.SetActive(false);
            }
            // Both branches add one, so CallRU counts level wins. Starting from 0, three wins take
            // it to 1, 2 and 3, and the third win calls CallRateUs.
            if (PlayerPrefs.GetInt("CallRU") == 0)
            {
                PlayerPrefs.SetInt("CallRU", 1);
            }
            else
            {
                PlayerPrefs.SetInt("CallRU", PlayerPrefs.GetInt("CallRU") + 1);
            }

            // Only the exact value 3 triggers the prompt. Once RateUs is 1, CallRateUs no longer
            // resets CallRU, so it climbs past 3 and the prompt never fires again.
            if (PlayerPrefs.GetInt("CallRU") == 3)
            {
                CallRateUs();
            }
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Time'sUp"))
        {
            TimesUpDialogue.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Crashed"))
        {
            levelFailDialogue.SetActive(true);
            audioSource.PlayOneShot(levelFail);
        }else if (PlayerPrefs.GetString("GameOver").Contains("TrafficSignalViolation"))
        {
            TrafficSignalViolation.SetActive(true);
            audioSource.PlayOneShot(levelFail);
        }

        else if (PlayerPrefs.GetString("GameOver").Contains("Violation1"))
        {
            Violation1TurnwithouIndicator.SetActive(true);
            audioSource.PlayOneShot(levelFail);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Violation2"))
        {
            Violation2IndicatorNotSwitchedOff.SetActive(true);
            audioSource.PlayOneShot(levelFail);
        }

    }

    public void OnHome()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void OnRestart()
    {
        // Loads the scene one build index before this one. From a GameOver scene at index 5 it
        // reloads index 4 with the same LevelID, which replays the level.
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void OnNext()
    {
        if (PlayerPrefs.GetInt("Ads", 0) == 0)
        {

            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }

        // The gameplay scene reads LevelID in its Start, so the value must be raised before the
        // scene loads. NextButton is hidden on the last level, which keeps LevelID at or below
        // TotalLevels on this path.
        PlayerPrefs.SetInt("LevelID", (PlayerPrefs.GetInt("LevelID") + 1));
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void OnFeedback()
    {
        AGameUtils.SendFeedbackMail();
        rateUsDialog.SetActive(false);
    }

    public void OnReview()   // after review dialog don't show again
    {

        // A RateUs of 1 fails the check in CallRateUs.
        PlayerPrefs.SetInt("RateUs", 1);
        rateUsDialog.SetActive(false);
        AGameUtils.rateUsLink();
    }

    public void OnCross()
    {

        // Closes the prompt without setting RateUs, so it can reappear once CallRU climbs back to
        // 3.
        rateUsDialog.SetActive(false);
    }

    void CallRateUs()
    {   
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            rateUsDialog.SetActive(true);
            // Resetting here restarts the three-win count, and it only happens when the prompt is
            // actually shown.
            PlayerPrefs.SetInt("CallRU", 0);
        }
    }


}
