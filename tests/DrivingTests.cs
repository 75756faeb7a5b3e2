/*
 * Driving scenarios: the clutch-and-gear rules that gate the throttle, the level 1 tutorial,
 * camera views, touch and mouse look, traffic and free drive. Speeds come from the VehicleControl
 * stub, which adds 10 km/h a second under throttle and removes 40 a second under brake, so the
 * numbers below can be traced there.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
    static float Speed() { return GamePlay.vehicleControl.speed; }

    [Fact]
    public void ThrottleNeedsAGearAndTheClutchOutBrakeSlowsAndReverseGoesBack()
    {
        PlayCareer(2);
        Run("_Manager OnRacePressed", "wait 1");
        Assert.Equal("PLEASE SHIFT GEAR TO ACCELERATE.", Text("HintText"));
        Assert.Equal(0, Speed());

        // One clutch click, a gear, then throttle: two seconds at 10 km/h per second give about
        // 20, above the asserted 10.
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 1", "_Manager OnRacePressed", "wait 2");
        Assert.True(Speed() > 10);
        Assert.Equal(Speed().ToString("n0") + " Km/Hr", Text("Speed"));
        // Braking at 40 km/h per second clears those 20 km/h in half a second, and the stub clamps
        // at exactly 0.
        Run("_Manager OnRaceReleased", "_Manager OnBrakePressed", "wait 2");
        Assert.Equal("Brake", Named("_Manager").GetComponent<AudioSource>().lastPlayed.name);
        Assert.Equal(0, Speed());

        // Button 7 sets UIManager.gear to 0, as the next test asserts, and throttle then makes the
        // speed negative.
        Run("_Manager OnBrakeReleased", "_Manager OnClutchClicked", "_Manager OnGearPressed 7", "_Manager OnRacePressed", "wait 1");
        Assert.True(Speed() < 0);
    }

    [Fact]
    public void GearsChangeOnlyWithTheClutchInAndThrottleOnlyWithItOut()
    {
        PlayCareer(2);
        // The gear starts at -1, and a gear press with the clutch out is ignored.
        Run("_Manager OnGearPressed 3");
        Assert.Equal(-1, UIManager.gear);
        Assert.Equal("PLEASE PRESS CLUTCH TO SWITCH GEAR.", Text("HintText"));

        // A gear press also lets the clutch out, so a second clutch click puts it back in and the
        // throttle is refused.
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 3");
        Assert.Equal(3, UIManager.gear);
        Run("_Manager OnClutchClicked", "_Manager OnRacePressed");
        Assert.Equal(0, UIManager.race);
        Assert.Equal("PLEASE RELEASE CLUTCH TO ACCELERATE.", Text("HintText"));
        Run("_Manager OnGearPressed 7");
        Assert.Equal(0, UIManager.gear);
    }

    [Fact]
    public void TheTutorialLeadsThroughClutchGearCameraRaceAndIndicators()
    {
        // The tutorial runs on level 1, the PlayCareer default. Each hint follows use of the
        // previous control, and a mouse press closes the last one.
        PlayCareer();
        Assert.Equal("PLEASE PRESS CLUTCH.", Text("HintText"));
        Assert.True(Active("ClutchHint"));
        Run("_Manager OnClutchClicked");
        Assert.Equal("PLEASE SHIFT GEAR.", Text("HintText"));
        Assert.True(Active("GearHint"));
        Run("_Manager OnGearPressed 1");
        Assert.Equal("NOW PRESS CAMERA TO SWITCH CAMERA.", Text("HintText"));
        Run("_Manager OnCamera");
        Assert.Equal("NOW PRESS RACE AND USE TILT TO STEER.", Text("HintText"));
        Run("_Manager OnRacePressed", "_Manager OnRaceReleased");
        Assert.Equal("USE INDICATORS TO TURN LEFT OR RIGHT.", Text("HintText"));
        Assert.True(Active("IndicatorLHint"));
        Run("mouse down 10 10");
        Assert.False(Active("HintDialog"));
        Assert.False(Active("IndicatorLHint"));
    }

    [Fact]
    public void NoTutorialAfterLevelOne()
    {
        PlayCareer(2);
        Assert.False(Active("HintDialog"));
        Assert.False(Active("ClutchHint"));
    }

    [Fact]
    public void TheCameraButtonCyclesViewsAndReverseMovesTheFollowViewBack()
    {
        PlayCareer(2);
        var camera = Named("BusCamera1").GetComponent<VehicleCamera>();
        // Gear 7 moves the camera to view 2, and gear 1 moves it back to view 0, with no camera
        // press.
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 7");
        Assert.Equal(2, camera.Switch);
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 1");
        Assert.Equal(0, camera.Switch);

        Run("_Manager OnCamera");
        Assert.Equal(1, camera.Switch);
        Assert.False(Active("LeftCam"));
        // The stub counts views modulo 4, so from view 1 three presses go to 2, 3 and then 0.
        Run("_Manager OnCamera", "_Manager OnCamera", "_Manager OnCamera");
        Assert.Equal(0, camera.Switch);
        Assert.True(Active("LeftCam"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void ReverseInTheDashboardViewShowsTheChosenCarsMirror()
    {
        Host.Start();
        // Two OnNext clicks pick the third car and one OnCamera press gives view 1, so reverse
        // shows Mirror3.
        Run("MainMenu CareerModeClicked", "CarSelection OnNext", "CarSelection OnNext", "CarSelection OnSelect", "LevelSelection OnSelect",
            "_Manager OnObjectiveOK", "_Manager OnCamera", "_Manager OnClutchClicked", "_Manager OnGearPressed 7");
        Assert.True(Active("Mirror3"));
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 2");
        Assert.False(Active("Mirror3"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TheArrowPointsAtTheCurrentTask()
    {
        PlayCareer();
        Named("Task1.1").transform.position = new Vector3(10, 0, 0);
        Run("wait 0.1");
        // After one 0.1 s wait the arrow's yaw must be 90 degrees, the heading of +x.
        Assert.Equal(90, Named("DirectionArrow").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void CameraSwitchesAndWipers()
    {
        PlayCareer();
        Run("camtoggle SwitchCamera");
        Assert.True(Active("GestureCam1"));
        Assert.False(Active("CamOutside"));
        Run("camtoggle SwitchCamera");
        Assert.False(Active("GestureCam1"));
        Assert.True(Active("CamOutside"));

        Run("gesturecam SwitchCamera");
        Assert.True(Active("TrafficLightCam"));
        Assert.True(UIManager.isOutsideCam);
        Run("TrafficLight SwitchCamera");
        Assert.False(Active("CamOutside"));
        Run("TrafficLight SwitchCamera", "ReverseCam SwiutchCamera");
        Assert.True(Active("RearCam1"));
        Assert.False(Active("CamOutside"));
        Run("TrafficLight SwitchCamera", "vipercam SwitchCamera");
        Assert.True(Active("ViperCam1"));

        Run("ViperRotation playanimation");
        Assert.False(Named("Wiper1").GetComponent<Animation>().isPlaying);
        Run("ViperRotation playanimation");
        Assert.True(Named("RearWiper1").GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void TouchAndMouseTurnTheLookCameras()
    {
        PlayCareer();
        Run("touch began 500 800", "touch moved 600 800 100 0", "touch moved 700 800 100 0", "touch ended 700 800");
        // Two touch moves of 100 px turn LookCamera 12 degrees, 0.06 per pixel. The 100 px mouse
        // drag below adds 6, giving 18.
        Assert.Equal(12, Named("LookCamera").transform.localEulerAngles.y, 3);
        Assert.Equal(45, Named("SwipeCamera").transform.localEulerAngles.y, 3);
        // A move at y 100 leaves SwipeCamera at the 45 degrees it had reached.
        Run("touch moved 700 100 -100 0");
        Assert.Equal(45, Named("SwipeCamera").transform.localEulerAngles.y, 3);

        Run("mouse down 100 500", "mouse move 200 500");
        Assert.Equal(18, Named("LookCamera").transform.localEulerAngles.y, 3);
        Run("mouse up 200 500", "wait 1");
        Assert.Equal(18, Named("LookCamera").transform.localEulerAngles.y, 3);
        // One second after the mouse is released SwipeCamera is back at 0, while LookCamera keeps
        // its 18 degrees.
        Assert.Equal(0, Named("SwipeCamera").transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void TrafficStartsEveryOtherCarAfterFourSecondsAndWheelsAndPropsTurn()
    {
        PlayCareer();
        // At 3 s car 2 is still stopped. At 4.1 s the even-numbered cars move and the odd-numbered
        // ones do not.
        Run("wait 3");
        Assert.False(Named("TrafficCar2").GetComponent<hoMove>().enabled);
        Run("wait 1.1");
        Assert.True(Named("TrafficCar2").GetComponent<hoMove>().enabled);
        Assert.True(Named("TrafficCar4").GetComponent<hoMove>().enabled);
        Assert.False(Named("TrafficCar1").GetComponent<hoMove>().enabled);
        Assert.False(Named("TrafficCar3").GetComponent<hoMove>().enabled);

        var wheel = Named("Wheel2").transform.localEulerAngles.x;
        // By then the wheel has turned past 360 degrees, and the spare tyre turns in step with it.
        Assert.True(wheel > 360);
        Assert.Equal(wheel, Named("SpareTyre1").transform.localEulerAngles.x);
        Assert.True(Named("Fan").transform.localEulerAngles.y > 100);
    }

    [Fact]
    public void FreeDriveRunsTheChosenVehicleWithWarningsAndNoEnd()
    {
        PlayFree(2);
        Assert.Equal("FreeMode2", Scene());
        Assert.True(Active("Bus2"));
        // The stub moves the bus along its forward axis at speed / 3.6 metres a second, so a
        // positive speed gives a positive z here.
        Run("_Manager OnClutchClicked", "_Manager OnGearPressed 1", "_Manager OnRacePressed", "wait 1");
        Assert.True(Speed() > 0);
        Assert.True(Named("Bus2").transform.position.z > 0);

        Run("hit Bus2 Wall");
        Assert.True(Active("CollideWithObject"));
        Assert.True(Active("Life3"));
        Run("wait 2.1");
        Assert.False(Active("CollideWithObject"));
        // Free mode has no ending timer: 300 s later the scene is unchanged, unlike the career
        // level that ended at 200 s.
        Run("wait 300");
        Assert.Equal("FreeMode2", Scene());
    }
}
