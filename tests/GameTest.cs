using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, empty PlayerPrefs and a fresh run of the game, and drives
/// it with the host's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Console.SetOut(TextWriter.Null);
        Console.SetError(TextWriter.Null);
        Player.Reset();
        PlayerPrefs.DeleteAll();
        Debug.errors.Clear();
        MoPubAds.calls.Clear();
        BillingStore.initialized = false;
        BillingStore.pays = false;
        MainMenu.firstTime = false;
        GameConstants.isAdsEnabled = true;
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    protected static GameObject Named(string name)
    {
        return Player.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First();
    }

    protected static bool Active(string name) { return Named(name).activeInHierarchy; }
    protected static string Text(string name) { return Named(name).GetComponent<Text>().text; }
    protected static string Scene() { return Application.loadedLevelName; }
    protected static int Ads(string call) { return MoPubAds.calls.Count(c => c.StartsWith(call)); }
    protected static string[] Hits() { return UnityEngine.Object.FindObjectOfType(typeof(GoogleAnalyticsV3)) is GoogleAnalyticsV3 ga ? ga.hits.ToArray() : new string[0]; }

    /// <summary>From the main menu to a career level, confirmed: the highest unlocked level with the first car.</summary>
    protected static void PlayCareer(int unlockedLevel = 1)
    {
        Host.Start();
        PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel);
        Run("MainMenu CareerModeClicked", "CarSelection OnSelect", "LevelSelection OnSelect", "_Manager OnObjectiveOK");
    }

    protected static void PlayFree(int car = 1)
    {
        Host.Start();
        Run("MainMenu OnFreeModeClicked");
        for (int i = 1; i < car; i++) Run("CarSelection OnNext");
        Run("CarSelection OnSelect", "_Manager OnObjectiveOK");
    }
}
