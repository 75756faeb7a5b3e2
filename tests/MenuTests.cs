/*
 * Drives the main menu, game-over and shared button handlers end to end. Each test starts the host
 * and feeds handler calls, key presses and waits through Run. It then checks active objects, the
 * current scene, saved preferences, and the recorded ad, analytics and store state. Steps within a
 * test depend on their order, because later checks read flags or scenes left by earlier steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartSetsUpAdsStoreAndLaunchAndTheMenuDialogsOpenAndClose()
    {
        Host.Start();
        // A fresh start counts as the first launch, so gamecountkey reads 1; the restart test
        // below expects 2.
        Assert.Equal(1, Ads("initBanner"));
        Assert.True(BillingStore.initialized);
        Assert.Equal(1, PlayerPrefs.GetInt("gamecountkey"));

        Run("MainMenu OnPlayClicked");
        Assert.True(Active("ModeSelection"));
        Run("MainMenu onCrossButtonClicked");
        Assert.False(Active("ModeSelection"));

        // The showAd count is cumulative since Start and must be exactly 1 once the exit dialog is
        // open.
        Run("key Escape");
        Assert.True(Active("ExitDialog"));
        Assert.Equal(1, Ads("showAd"));
        Run("MainMenu OnNo");
        Assert.False(Active("ExitDialog"));
        Run("MainMenu OnYes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void AdsStayOffOnceRemovedAndTheStoreIsInitialisedOnceARun()
    {
        // Ads set to 1 marks ads as already removed, so no banner or interstitial may be recorded
        // for the whole run.
        PlayerPrefs.SetInt("Ads", 1);
        Host.Start();
        // The flag is cleared after Start so the scene round trip below can show the store is not
        // initialised a second time.
        BillingStore.initialized = false;
        Run("MainMenu CareerModeClicked", "CarSelection OnBack", "key Escape");
        Assert.Equal("MainMenu", Scene());
        Assert.False(BillingStore.initialized);
        Assert.Equal(0, Ads("initBanner") + Ads("showAd"));
        Assert.False(Active("RemoveAds"));
    }

    [Fact]
    public void ModeChoiceStoresTheModeAndOpensCarSelection()
    {
        Host.Start();
        Run("MainMenu OnFreeModeClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("FreeMode"));
        Assert.Equal("CarSelection", Scene());
        Assert.Contains("screen Vehicle_Selection", Hits());

        Run("CarSelection OnBack", "MainMenu CareerModeClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("FreeMode"));
        Assert.Equal("CarSelection", Scene());
    }

    [Fact]
    public void RemoveAdsChangesNothingUnpaidAndTurnsAdsOffWhenPaid()
    {
        Host.Start();
        // Without BillingStore.pays the purchase does not go through: Ads stays 0 and the
        // RemoveAds button stays visible.
        Run("MainMenu OnRemoveAds");
        Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
        Assert.True(Active("RemoveAds"));

        // A paid purchase writes both the Ads flag and the in-app preference, hides the button and
        // logs an InAppPurchased hit.
        BillingStore.pays = true;
        Run("MainMenu OnRemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference));
        Assert.False(Active("RemoveAds"));
        Assert.Contains(Hits(), h => h.Contains("InAppPurchased"));

        // Clearing the recorded calls isolates the next check, so any showAd counted below comes
        // only from entering career mode after removal.
        MoPubAds.calls.Clear();
        Run("MainMenu CareerModeClicked");
        Assert.Equal(0, Ads("showAd"));
    }

    [Fact]
    public void RemoveAdsOnGameOverHidesItsButtons()
    {
        Host.Start();
        // The short wait lets the directly loaded GameOver scene start up before its handler is
        // called.
        Application.LoadLevel("GameOver");
        Run("wait 0.1");
        BillingStore.pays = true;
        Run("GameOver OnRemoveAds");
        // GameOver has RemoveAds buttons numbered 1 to 6, and each must be hidden after a paid
        // removal.
        Assert.All(Enumerable.Range(1, 6), i => Assert.False(Active("RemoveAds" + i)));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRatingIsRemembered()
    {
        Host.Start();
        Run("MainMenu OnMoreApps");
        Assert.Equal(GameConstants.MORE_APPS_URL, Application.openedURL);

        Application.LoadLevel("GameOver");
        Run("wait 0.1", "GameOver OnReview");
        Assert.Equal("market://details?id=" + GameConstants.PACKAGE_NAME, Application.openedURL);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Run("GameOver OnFeedback");
        Assert.StartsWith("mailto:" + GameConstants.EMAIL_ID + "?subject=", Application.openedURL);
        Assert.Contains(GameConstants.EMAIL_VERSION, Application.openedURL);
    }

    [Fact]
    public void AnalyticsLogsAViewPerLoadAndTheDropdownsEvent()
    {
        Host.Start();
        Run("UIButtonHelper Load_Level 2");
        Assert.Contains("screen Level_Selection", Hits());
        Run("LevelSelection OnBack", "CarSelection OnBack");
        Assert.Contains("screen Main_Menu", Hits());

        // The dropdown is set to the integer value of LevelEnded, so firing SelectedCurrentValue
        // must log a hit naming that event.
        Run("pick Dropdown " + (int)GameAnalytics_Events.LevelEnded);
        Run("EventGenerator SelectedCurrentValue");
        Assert.Contains(Hits(), h => h.Contains("LevelEnded"));
    }

    [Fact]
    public void GameManagerKeepsTheLaunchCountAcrossRunsAndButtonHelpersWork()
    {
        Host.Start();
        Player.Reset();
        // With preferences deleted and reloaded between the two starts, the count must still reach
        // 2.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Load();
        Host.Start();
        Assert.Equal(2, PlayerPrefs.GetInt("gamecountkey"));

        GameManager.instance.Rateus();
        Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
        // LevelNumber is set to 10 first, so the check after LoadNext_Level shows it is replaced
        // with 1 rather than kept or incremented.
        GameManager.instance.LevelNumber = 10;
        Run("UIButtonHelper Toggle_GameObject_ActiveState ExitDialog");
        Assert.True(Active("ExitDialog"));
        Run("UIButtonHelper Exit_No ExitDialog");
        Assert.False(Active("ExitDialog"));
        Run("UIButtonHelper Exit_Yes");
        Assert.True(Application.quit);
        Run("UIButtonHelper LoadNext_Level 2");
        Assert.Equal(1, GameManager.instance.LevelNumber);
        Assert.Equal("LevelSelection", Scene());
    }
}
