/*
 * Checks the GameConstants statics directly, without playing, except for the level-label test.
 */
using UnityEngine;
using Xunit;

public class GameConstantsTests : GameTest
{
    [Fact]
    public void DisableAdsStoresThePreferenceAndRestoreNeedsBothKeys()
    {
        GameConstants.DisableAds();
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference));
        Assert.False(GameConstants.isAdsEnabled);

        // DisableAds alone leaves the restore button enabled. The button is disabled only once
        // both removeads and unlocked are set to 1.
        Assert.False(GameConstants.isRestoreButtonDisabled());
        PlayerPrefs.SetInt("removeads", 1);
        Assert.False(GameConstants.isRestoreButtonDisabled());
        PlayerPrefs.SetInt("unlocked", 1);
        Assert.True(GameConstants.isRestoreButtonDisabled());
    }

    [Fact]
    public void ResetClearsThePerRunFlags()
    {
        // Reset must clear all four flags and the coin total.
        GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
        GameConstants.totalCoins = 5;
        GameConstants.Reset();
        Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
        Assert.Equal(0, GameConstants.totalCoins);
    }

    [Fact]
    public void TheLevelLabelShowsTheBuildIndexPlusOne()
    {
        PlayCareer();
        // The label shows the scene's build index plus one, so "4" means this scene is build index
        // 3.
        Assert.Equal("4", Text("LevelNumber"));
    }
}
