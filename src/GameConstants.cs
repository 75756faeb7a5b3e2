/*
 * Shared static game state and settings that any script reads and writes without an instance. It
 * holds flags for time-up, game over, pause, failure, crash and objective display, plus coin and
 * cash counters and level numbers. Reset clears game over, crash, pause, mission failed and coins,
 * and leaves the time-up and objective flags alone. The ad helpers read and write PlayerPrefs.
 */
using UnityEngine;


public static class GameConstants {


    public  static bool isTimeUp;
    public static bool timeUp;

    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isMissionFailed;
    public static bool isCrashed;
    public static bool isShowingObjective;
    public static int totalCoins;

    public static int mm;
    public static int  totalCash;
    public static bool purchasingWeapon = false;
    public static string EMAIL_SUBJECT = "Airport Cargo Driver Simulator";
    public static string PACKAGE_NAME = "com.example.airport.cargo.staff";
    public static string EMAIL_VERSION = "1.0.1";
    public static string EMAIL_ID = "support@studio.example";
    public static string MORE_APPS_URL = "market://search?q=pub:Sample+Publisher";

    public static string  GameName = string.Empty;

    //Add new Constants below
    public static string remove_Ads_Preference_Tag =  "showAds";
    public static string string_Tag_For_InApp_Remove_Ads_Preference = "kick.bcsim.removeads";

    /// <summary>
    /// These are static initial values, not saved prefs, so they come back every time the app
    /// starts.
    /// </summary>
    public static bool isFirstRun =  true;
    public static bool isFirstTime = true;
    public static bool isAdsEnabled = true ;

    public static  int gamePlayCount = 1;
    public static int vehicleSelected = 1;
    public static GameMode CurrentGameMode = GameMode.CareerMode;

    public static int ss = 20;
	public static int levelNo=1;
	public static int levelUnlockedNo=10;
    public static int totalLevels=15;
        
    /// <summary>
    /// True only when the removeads and unlocked prefs both equal 1; a key that was never set reads
    /// as 0.
    /// </summary>
    public static bool isRestoreButtonDisabled()
	{

		return (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked")==1);
	}

	/// <summary>
	/// Saves the pref at once with Save and also clears isAdsEnabled for the running session.
	/// </summary>
	public static void DisableAds()
	{
		PlayerPrefs.SetInt(string_Tag_For_InApp_Remove_Ads_Preference, 1);
		PlayerPrefs.Save ();
        isAdsEnabled = false;
	}

    public static void Reset() { 
	
		GameConstants.isGameOver = false; 
        GameConstants.isCrashed = false;
        GameConstants.isGamePaused = false;
        GameConstants.isMissionFailed = false;
        GameConstants.totalCoins = 0;
	}

}
