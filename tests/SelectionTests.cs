/*
 * Covers the car, skin and level selection screens. Each test enters career mode from the menu and
 * steps through that screen's handlers. It checks which numbered cars, panels, locks and sprites
 * are active and what the screen saves before the next scene loads.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    [Fact]
    public void CarSelectionSpinsTheCarStepsThroughCarsAndPanelsAndSelects()
    {
        Host.Start();
        // The one-second wait lets the car turn, so a positive y rotation shows the display spins.
        Run("MainMenu CareerModeClicked", "wait 1");
        Assert.True(Active("Car1"));
        Assert.True(Named("Car1").transform.localEulerAngles.y > 0);

        Run("CarSelection OnNext");
        Assert.False(Active("Car1"));
        Assert.True(Active("Car2"));
        Assert.False(Active("NextPanel1"));
        Assert.True(Active("NextPanel2"));
        Run("CarSelection OnSpecsClicked true");
        Assert.True(Active("SpecsPanel2"));
        Run("CarSelection OnCrossedBtnClicked");
        Assert.False(Active("SpecsPanel2"));
        // Next then Prev ends on the second car, with the third hidden again.
        Run("CarSelection OnNext", "CarSelection OnPrev");
        Assert.True(Active("Car2"));
        Assert.False(Active("Car3"));

        // Selecting the second car stores 2 as both the career and the free-mode car ID.
        Run("CarSelection OnSelect");
        Assert.Equal("LevelSelection", Scene());
        Assert.Equal(2, PlayerPrefs.GetInt("CarID"));
        Assert.Equal(2, PlayerPrefs.GetInt("FreeModeCarID"));
    }

    [Fact]
    public void SkinSelectionStepsThroughSkinsAndOpensLevelSelectionOrTheMenu()
    {
        Host.Start();
        Run("MainMenu CareerModeClicked", "VehicleSelection rightBtnClick");
        // One right click moves to the second skin, shows the second strength bar and plays the
        // click sound on the main camera.
        Assert.Equal("Skin2", Named("CarBody").GetComponent<Renderer>().material.mainTexture.name);
        Assert.True(Active("Strength2"));
        Assert.False(Active("Strength1"));
        Assert.Equal("Click", Named("Main Camera").GetComponent<AudioSource>().lastPlayed.name);
        Run("VehicleSelection leftBtnClick");
        Assert.True(Active("Strength1"));
        Assert.False(Active("Strength2"));

        // After one right click the saved VehicleTexture is 1, so the stored index starts at 0
        // while the skin and strength names start at 1.
        Run("VehicleSelection rightBtnClick", "VehicleSelection selectBtnClick");
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleTexture"));
        Assert.Equal("LevelSelection", Scene());
        Run("LevelSelection OnBack", "VehicleSelection backtBtnClick");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void LevelSelectionUnlocksLevelOneOnAFirstRunAndPromptsForALockedLevel()
    {
        Host.Start();
        Run("MainMenu CareerModeClicked", "CarSelection OnSelect");
        // With nothing unlocked, level 1 is open and preselected, level 2 is locked, and button 1
        // shows its _2 sprite.
        Assert.False(Active("Lock1"));
        Assert.True(Active("Lock2"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("1_2", Named("1").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Choosing locked level 5 only opens the prompt and leaves LevelID at 1, so OnSelect
        // afterwards still starts play.
        Run("LevelSelection SelectLevel 5");
        Assert.True(Active("LockedPrompt"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelID"));
        Run("LevelSelection okBtnClicked");
        Assert.False(Active("LockedPrompt"));
        Run("LevelSelection OnSelect");
        Assert.Equal("GamePlay", Scene());
    }

    [Fact]
    public void LevelSelectionOpensUpToTheUnlockedLevelAndHighlightsTheChoice()
    {
        Host.Start();
        // UnlockedLevel is written before the screen opens, so on entry levels up to 3 are open
        // and level 3 is preselected.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Run("MainMenu CareerModeClicked", "CarSelection OnSelect");
        Assert.False(Active("Lock3"));
        Assert.True(Active("Lock4"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("3_2", Named("3").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Picking level 2 moves the highlight: button 2 switches to _2 and button 3 falls back to
        // _1.
        Run("LevelSelection SelectLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("2_2", Named("2").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("3_1", Named("3").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run("LevelSelection OnBack");
        Assert.Equal("CarSelection", Scene());
    }
}
