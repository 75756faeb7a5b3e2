/*
 * Career-mode scenarios, each driven by host command strings through GameTest.Run. Each test
 * reaches a level, then checks the scene name, active objects, label texts, Time.timeScale and
 * PlayerPrefs. A level is won with two 'enter' commands for the bus and ParkingPath followed by a
 * short wait, and the first test follows this task by task.
 */
using UnityEngine;
using Xunit;

public class CareerTests : GameTest
{
    [Fact]
    public void ACareerLevelWaitsForTheObjectiveThenRunsItsTasksToLevelComplete()
    {
        Host.Start();
        // OnNext picks the second car, so Bus2 and BusCamera2 are active instead of Bus1.
        Run("MainMenu OnPlayClicked", "MainMenu CareerModeClicked", "CarSelection OnNext", "CarSelection OnSelect",
            "LevelSelection SelectLevel 1", "LevelSelection OnSelect");
        Assert.Equal("REFUEL BUS FROM PETROL PUMP.", Text("ObjectiveText"));
        Assert.True(Active("Bus2"));
        Assert.True(Active("BusCamera2"));
        // The level stays frozen at timeScale 0 while the objective is shown, and OnObjectiveOK
        // sets it back to 1.
        Assert.Equal(0, Time.timeScale);

        Run("_Manager OnObjectiveOK");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Task1.1"));
        Run("enter Bus2 ParkingPath");
        Assert.False(Active("Task1.1"));
        Assert.True(Active("Task1.2"));
        // The 0.1 s wait lets the finished level reach the GameOver scene, and UnlockedLevel goes
        // from 1 to 2.
        Run("enter Bus2 ParkingPath", "wait 0.1");
        Assert.Equal("GameOver", Scene());
        Assert.True(Active("LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TheLevelTimerCountsDownAndEndsTheLevelWhenItRunsOut()
    {
        PlayCareer();
        // Ten seconds after PlayCareer the label reads 03:09, and 190 s more, 200 in all, end the
        // level with Time'sUp.
        Run("wait 10");
        Assert.Equal("03:09", Text("LevelTime"));
        Run("wait 190");
        Assert.Equal("GameOver", Scene());
        Assert.Equal("Time'sUp", PlayerPrefs.GetString("GameOver"));
        Assert.True(Active("TimesUp"));
    }

    [Fact]
    public void TheCountdownLabelTicksOnceStartedAndWrapsAMinute()
    {
        PlayCareer();
        // Before startTimer the label holds 5:30. After it, 1 s gives 5:29, 29 more give 5:00, and
        // one more wraps to 4:59.
        Run("wait 2");
        Assert.Equal("5:30", Text("Countdown"));
        Run("_Manager startTimer", "wait 1");
        Assert.Equal("5:29", Text("Countdown"));
        Run("wait 29");
        Assert.Equal("5:00", Text("Countdown"));
        Run("wait 1");
        Assert.Equal("4:59", Text("Countdown"));
    }

    [Fact]
    public void PauseResumeRestartAndHomeButtons()
    {
        PlayCareer();
        Run("_Manager OnPause");
        Assert.True(Active("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Run("_Manager OnResume");
        Assert.False(Active("PauseDialog"));
        Assert.Equal(1, Time.timeScale);

        // The enter command first moves past Task1.1, so seeing Task1.1 and the objective dialog
        // again shows that OnRestart rebuilt the level.
        Run("enter Bus1 ParkingPath", "_Manager OnRestart");
        Assert.Equal("GamePlay", Scene());
        Assert.True(Active("Task1.1"));
        Assert.True(Active("ObjectiveDialog"));
        Run("_Manager OnGPHome");
        Assert.Equal("LevelSelection", Scene());
        Run("LevelSelection OnSelect", "_Manager OnHome");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void AWinUnlocksTheNextLevelOnlyFromTheHighestAndNextPlaysIt()
    {
        PlayCareer(3);
        // Level 3 is both the highest unlocked level and the one played, so the win raises
        // UnlockedLevel to 4 and makes one interstitialOnGameEnd ad call.
        Run("enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1");
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("FreeMode"));
        Assert.Equal(1, Ads("showAd interstitialOnGameEnd"));
        Assert.Equal("WinSound", Named("GameOver").GetComponent<AudioSource>().lastPlayed.name);

        Run("GameOver OnRestart", "_Manager OnObjectiveOK", "enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1");
        // Winning level 3 again, now below the highest, leaves UnlockedLevel at 4.
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        Run("GameOver OnNext");
        Assert.Equal("GamePlay", Scene());
        Assert.Equal(4, PlayerPrefs.GetInt("LevelID"));
        Run("_Manager OnObjectiveOK", "enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1", "GameOver OnHome");
        Assert.Equal("LevelSelection", Scene());
    }

    [Fact]
    public void WinningTheLastLevelHidesNextAndLevelSelectionStillOpensOnIt()
    {
        PlayCareer(10);
        Run("enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1");
        Assert.False(Active("Next"));
        // After the last level LevelSelection opens with LevelID 10, and button 10 shows the
        // sprite named 10_2.
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
        Run("GameOver OnHome");
        Assert.Equal("LevelSelection", Scene());
        Assert.Equal(10, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("10_2", Named("10").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TheRatePromptComesOnEveryThirdWinUntilRated()
    {
        PlayCareer(2);
        for (int win = 1; win <= 3; win++)
        {
            Assert.Equal("GamePlay", Scene());
            Run("enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1");
            // Only the third win of the loop shows the prompt.
            Assert.Equal(win == 3, Active("RateUsDialog"));
            Run("GameOver OnRestart", "_Manager OnObjectiveOK");
        }
        Run("enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1", "GameOver OnCross");
        Assert.False(Active("RateUsDialog"));

        // With RateUs at 1 and CallRU at 2, the next win must show no prompt.
        PlayerPrefs.SetInt("CallRU", 2);
        PlayerPrefs.SetInt("RateUs", 1);
        Run("GameOver OnRestart", "_Manager OnObjectiveOK", "enter Bus1 ParkingPath", "enter Bus1 ParkingPath", "wait 0.1");
        Assert.False(Active("RateUsDialog"));
    }
}
