/*
 * Checks the driving rules during play: indicators, junction turns, the stop line and collisions.
 * Each test starts a career level or free drive, moves the bus through trigger events and advances
 * time with waits. In career mode a broken rule loads GameOver and shows a matching panel, while
 * free drive shows a timed warning and stays in FreeMode2.
 */
using UnityEngine;
using Xunit;

public class TrafficRuleTests : GameTest
{
    [Fact]
    public void IndicatorsBlinkOneAtATimeAndLeftOnFor15SecondsEndTheLevel()
    {
        PlayCareer(2);
        // Switching to right clears the left light, so only one indicator shows at a time.
        Run("_Manager OnLeftIndicatorClicked");
        Assert.Equal("Left", UIManager.turn);
        Assert.True(Active("LeftLight"));
        Assert.Equal("LeftIndicator2", Named("IndicatorL").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Run("_Manager OnRightIndicatorClicked");
        Assert.Equal("Right", UIManager.turn);
        Assert.False(Active("LeftLight"));
        Assert.True(Active("RightLight"));
        // The blink state is sampled and compared again after half a second to show it toggles.
        var blink = Active("RightBlink");
        Run("wait 0.5");
        Assert.NotEqual(blink, Active("RightBlink"));

        // The right indicator has been on for 0.5 s; 14 more seconds keeps it under 15, and one
        // more second ends the level.
        Run("wait 14");
        Assert.Equal("GamePlay", Scene());
        Run("wait 1");
        Assert.Equal("GameOver", Scene());
        Assert.True(Active("IndicatorLeftOn"));
    }

    [Fact]
    public void SwitchingTheIndicatorOffCancelsItsTimer()
    {
        PlayCareer(2);
        // A second click on the same indicator turns it off and sets turn to Straight.
        Run("_Manager OnLeftIndicatorClicked", "wait 10", "_Manager OnLeftIndicatorClicked");
        Assert.Equal("Straight", UIManager.turn);
        // The later 10 s and 20 s waits stay in GamePlay, so switching off discards the elapsed
        // time instead of adding it up.
        Run("_Manager OnLeftIndicatorClicked", "wait 10");
        Assert.Equal("GamePlay", Scene());
        Run("_Manager OnLeftIndicatorClicked", "wait 20");
        Assert.Equal("GamePlay", Scene());
    }

    [Fact]
    public void InFreeDriveALongIndicatorOnlyWarnsForTwoSeconds()
    {
        PlayFree();
        // After 15 s the free-drive warning appears, and it is gone 2 s later.
        Run("_Manager OnRightIndicatorClicked", "wait 15");
        Assert.True(Active("IndicatorNotSwitchedOff"));
        Run("wait 2");
        Assert.False(Active("IndicatorNotSwitchedOff"));
        Assert.Equal("FreeMode2", Scene());
    }

    [Fact]
    public void TurningAtAJunctionWithoutTheIndicatorEndsTheLevel()
    {
        PlayCareer(2);
        // With right on, Cube1 to Cube3 passes; the next click switches right off, so Cube3 to
        // Cube1 ends the level as Violation1.
        Run("_Manager OnRightIndicatorClicked", "enter Bus1 Cube1", "enter Bus1 Cube3", "exit Bus1 Cube3");
        Assert.Equal("GamePlay", Scene());
        Run("_Manager OnRightIndicatorClicked", "enter Bus1 Cube3", "enter Bus1 Cube1");
        Assert.Equal("GameOver", Scene());
        Assert.Equal("Violation1", PlayerPrefs.GetString("GameOver"));
        Assert.True(Active("TurnWithoutIndicator"));
    }

    [Fact]
    public void JunctionCubesMeanLeftRightOrStraight()
    {
        PlayCareer(2);
        Run("_Manager OnLeftIndicatorClicked", "enter Bus1 Cube3", "enter Bus1 Cube1", "exit Bus1 Cube1");
        Run("enter Bus1 Cube1", "exit Bus1 Cube1", "enter Bus1 Cube4", "exit Bus1 Cube4");
        // This click turns left off, so Cube1 to Cube2 passing shows it needs no indicator, while
        // Cube2 to Cube4 without one fails.
        Run("_Manager OnLeftIndicatorClicked", "enter Bus1 Cube1", "enter Bus1 Cube2", "exit Bus1 Cube2");
        Assert.Equal("GamePlay", Scene());
        Run("enter Bus1 Cube2", "enter Bus1 Cube4");
        Assert.Equal("Violation1", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void InFreeDriveATurnWithoutTheIndicatorWarns()
    {
        PlayFree();
        Run("enter Bus1 Cube1", "enter Bus1 Cube3");
        Assert.True(Active("TurnWithoutIndicator"));
        Run("wait 2.1");
        Assert.False(Active("TurnWithoutIndicator"));
    }

    [Fact]
    public void CrossingTheStopLineForwardsEndsTheLevelAndTheHudCopiesTheLamp()
    {
        PlayCareer(2);
        // The HUD copies the lamp while the bus stays in the zone and hides the sign when it
        // leaves.
        Run("stay SignalZone Bus1");
        Assert.True(Active("RedSign"));
        Run("UIButtonHelper SetActive_False Red", "UIButtonHelper SetActive_True Green", "stay SignalZone Bus1");
        Assert.False(Active("RedSign"));
        Assert.True(Active("GreenSign"));
        Run("exit SignalZone Bus1");
        Assert.False(Active("GreenSign"));

        // Facing backwards at yaw 180 the stop line is ignored; at yaw 0 crossing it ends the
        // level with SignalViolation.
        Named("Bus1").transform.localEulerAngles = new Vector3(0, 180, 0);
        Run("enter StopLine Bus1");
        Assert.Equal("GamePlay", Scene());
        Named("Bus1").transform.localEulerAngles = new Vector3(0, 0, 0);
        Run("enter StopLine Bus1");
        Assert.Equal("GameOver", Scene());
        Assert.True(Active("SignalViolation"));
    }

    [Fact]
    public void InFreeDriveCrossingTheStopLineWarnsForThreeSeconds()
    {
        PlayFree();
        Run("enter StopLine Bus1");
        Assert.True(Active("TrafficSignalViolation"));
        Run("wait 3.1");
        Assert.False(Active("TrafficSignalViolation"));
        Assert.Equal("FreeMode2", Scene());
    }

    [Fact]
    public void CollisionsTakeALifeAtMostEveryTwoSecondsAndTheLastEndsTheLevel()
    {
        PlayCareer(2);
        // Life3 survives the first wall hit and the road and sidewalk contacts. The two wall hits
        // after the 0.5 s wait clear it. Two more wall hits 2 s apart then end the level as
        // Crashed and play FailSound.
        Run("hit Bus1 Wall");
        Assert.True(Active("Life3"));
        Run("wait 0.5", "hit Bus1 Road", "hit Bus1 SideWalk");
        Assert.True(Active("Life3"));
        Run("hit Bus1 Wall", "hit Bus1 Wall");
        Assert.False(Active("Life3"));
        Assert.True(Active("Life2"));
        Run("wait 2", "hit Bus1 Wall", "wait 2", "hit Bus1 Wall");
        Assert.Equal("GameOver", Scene());
        Assert.Equal("Crashed", PlayerPrefs.GetString("GameOver"));
        Assert.True(Active("LevelFailed"));
        Assert.Equal("FailSound", Named("GameOver").GetComponent<AudioSource>().lastPlayed.name);
    }
}
