/*
 * Register's order fixes each scene's index, the one Player.Load and loadedLevelName use, and each
 * builder wires script fields directly with the objects it makes. Make is the base of the other
 * helpers: the GameObject constructor puts each object into Player.objects, then Make sets tag,
 * parent and active state, so components added to an active object are woken as they attach, while
 * those on a hidden object wait until SetActive turns it on. Names and tags matter, since scripts
 * find objects with GameObject.Find and FindWithTag and the host reaches them by name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene at load time with the objects that its scripts find by
/// name or tag or hold in fields, set as an inspector would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps six entries when Register runs again, as each Host.Start call does.
        Player.scenes.Clear();
        Player.scenes.Add(("MainMenu", MainMenu));
        Player.scenes.Add(("CarSelection", CarSelection));
        Player.scenes.Add(("LevelSelection", LevelSelection));
        Player.scenes.Add(("GamePlay", GamePlay));
        Player.scenes.Add(("GameOver", GameOver));
        // FreeMode2 takes index 5 with the GamePlay builder; loadedLevelName then tells the two
        // apart.
        Player.scenes.Add(("FreeMode2", GamePlay));
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // The conditional uses Object's bool conversion, so a null or destroyed parent leaves the
        // object at the root.
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A root object with a Button and an Image, so scripts and Show can read the Image's sprite.
    /// </summary>
    static GameObject Button(string name)
    {
        var button = Make(name);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Names count from 1: Row("Life", 3, true) gives Life1, Life2 and Life3, all at the root.
    /// </summary>
    static GameObject[] Row(string prefix, int count, bool active)
    {
        var row = new GameObject[count];
        for (int i = 0; i < count; i++) row[i] = Make(prefix + (i + 1), null, active);
        return row;
    }

    static T Asset<T>(string name) where T : Object, new()
    {
        // Assets are bare named objects; not being GameObjects, they never enter Player.objects.
        return new T { name = name };
    }

    static void MainMenu()
    {
        var menu = Make("MainMenu");
        var mainMenu = menu.AddComponent<MainMenu>();
        // InAppStore sits on the MainMenu object itself, so both scripts share one GameObject.
        mainMenu.inAppStore = menu.AddComponent<InAppStore>();
        mainMenu.exitDialog = Make("ExitDialog");
        mainMenu.loadingImage = Make("Loading");
        mainMenu.SceneModeSelection = Make("ModeSelection");
        mainMenu.removeAds = Button("RemoveAds");

        // A prefab is an asset, not an object of the scene.
        var prefab = Make("GAv3");
        prefab.AddComponent<GoogleAnalyticsV3>();
        // Removed from Player.objects, so Find and the host cannot reach it; only the reference in
        // GAv3_Prefab keeps it.
        Player.objects.Remove(prefab);
        var analytics = Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        analytics.GAv3_Prefab = prefab;
        // One view per scene index: entries 0 to 4 follow Register's order, and entry 5,
        // FreeMode2, repeats Game_Play.
        analytics.Scene_Views = new[] { GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Vehicle_Selection, GameAnalytics_Views.Level_Selection,
            GameAnalytics_Views.Game_Play, GameAnalytics_Views.Game_Over, GameAnalytics_Views.Game_Play };

        Make("GameManager").AddComponent<GameManager>();
        Make("UIButtonHelper").AddComponent<UIButtonHelper>();
        // The Dropdown lives on its own object named "Dropdown", which the host's pick command
        // sets by that name.
        Make("EventGenerator").AddComponent<EventGenerator>().dd = Make("Dropdown").AddComponent<Dropdown>();
    }

    static void CarSelection()
    {
        // Tagged MainCamera and active, so Camera.main returns its Camera.
        var camera = Make("Main Camera", null, true, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var next = Make("Next");
        var specs = Make("Specs");
        // Six of each: Car1 to Car6 under the camera, all hidden; of the next panels only
        // NextPanel1 is shown; SpecsPanel1 to SpecsPanel6 are hidden.
        for (int i = 1; i <= 6; i++)
        {
            Make("Car" + i, camera, false);
            Make("NextPanel" + i, next, i == 1);
            Make("SpecsPanel" + i, specs, false);
        }
        var selection = Make("CarSelection");
        selection.AddComponent<CarSelection>();
        selection.AddComponent<CarSelectionCareer>();

        var skins = Make("VehicleSelection").AddComponent<VehicleSelection>();
        skins.carBody = Make("CarBody");
        skins.carBodyrender = skins.carBody.AddComponent<Renderer>();
        skins.mainTexture = new[] { Asset<Texture>("Skin1"), Asset<Texture>("Skin2"), Asset<Texture>("Skin3") };
        skins.strengthImage = Row("Strength", 3, false);
        skins.clickSound = Asset<AudioClip>("Click");
    }

    static void LevelSelection()
    {
        // Level buttons are named "1" to "10"; Resources.Load names each sprite after the path's
        // last part, so button 1 gets "1_1", and each button has a Lock child such as Lock1.
        for (int i = 1; i <= 10; i++)
        {
            var button = Button(i.ToString());
            button.GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + i + "_1");
            Make("Lock" + i, button);
        }
        var selection = Make("LevelSelection").AddComponent<LevelSelection>();
        selection.unlockedImage = Make("LockedPrompt", null, false);
        selection.loadingImage = Make("Loading", null, false);
    }

    /// <summary>Career play and free drive (FreeMode2) share this build.</summary>
    static void GamePlay()
    {
        var manager = Make("_Manager");
        var gamePlay = manager.AddComponent<GamePlay>();
        var ui = manager.AddComponent<UIManager>();
        // All the manager scripts share _Manager; the two timer texts are root labels, the
        // countdown starting at "9:59".
        manager.AddComponent<TimerPerLevel>().TimerMinutesText = Label("LevelTime", null, "");
        manager.AddComponent<TimeCounter>().timeText = Label("Countdown", null, "9:59");
        ui.audioSource = manager.AddComponent<AudioSource>();
        ui.BrakeSound = Asset<AudioClip>("Brake");
        gamePlay.vehicleSpeed = Label("Speed", null, "");

        var levels = Make("Levels");
        // Ten hidden levels, Level1 to Level10, each with two hidden tasks tagged Task, such as
        // Task1.1 and Task1.2.
        for (int l = 1; l <= 10; l++)
        {
            var level = Make("Level" + l, levels, false);
            for (int t = 1; t <= 2; t++)
            {
                // The arrow stands at the origin; the tasks ahead of it, one to each side.
                var task = Make("Task" + l + "." + t, level, false, "Task");
                // Task l.1 stands at (20, 0, 50) and Task l.2 at (-20, 0, 100).
                task.transform.position = new Vector3(t == 1 ? 20 : -20, 0, 50 * t);
                Make("ParkingPath", task).AddComponent<Collider>();
            }
        }

        // Each bus camera gets its own array from Clone, but the three Transforms in it are
        // shared.
        var views = new[] { Make("View2").transform, Make("View3").transform, Make("View1").transform };
        gamePlay.vehicles = new Transform[6];
        ui.VehiclesMainCamera = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            // Bus1 to Bus6 start hidden and tagged Player; vehicles index 0 holds Bus1.
            var bus = Make("Bus" + i, null, false, "Player");
            bus.AddComponent<VehicleControl>();
            bus.AddComponent<VehicleCollision>().gamePlay = gamePlay;
            bus.AddComponent<VehicleIndicator>();
            bus.AddComponent<Collider>();
            gamePlay.vehicles[i - 1] = bus.transform;

            // Tagged MainCamera but hidden, so Camera.main passes over these until one is
            // activated.
            ui.VehiclesMainCamera[i - 1] = Make("BusCamera" + i, null, false, "MainCamera");
            ui.VehiclesMainCamera[i - 1].AddComponent<Camera>();
            var follow = ui.VehiclesMainCamera[i - 1].AddComponent<VehicleCamera>();
            follow.target = bus.transform;
            follow.cameraSwitchView = (Transform[])views.Clone();
        }
        ui.backViewMirrors = Row("Mirror", 6, false);
        ui.SwitchCameraForReverse = Row("ReverseSwitch", 6, true);

        foreach (var name in new[] { "Clutch", "Gear", "Camera", "Race", "IndicatorL", "IndicatorR" })
            Make(name + "Hint", Button(name), false);
        var lights = Make("IndicatorLights");
        Make("LeftBlink", lights, false);
        Make("RightBlink", lights, false);
        for (int i = 1; i <= 7; i++)
        {
            Button(i.ToString());
            // Gear buttons "1" to "7" and images Gear1 to Gear7, made transparent by alpha 0.
            Make("Gear" + i).AddComponent<Image>().color = new Color(0, 0, 0, 0);
        }

        ui.objectiveDialog = Make("ObjectiveDialog");
        Label("ObjectiveText", Make("ObjectivePanel", ui.objectiveDialog), "");
        // Both dialogs have a child named OK; while the hint dialog is hidden, the host's Named
        // picks the objective dialog's OK, the active one.
        Make("OK", ui.objectiveDialog).AddComponent<Button>();
        Make("ObjectiveImage");
        ui.hintDialog = Make("HintDialog", null, false);
        Label("HintText", ui.hintDialog, "");
        Make("OK", ui.hintDialog).AddComponent<Button>();
        ui.pauseDialog = Make("PauseDialog", null, false);
        ui.lives = Row("Life", 3, true);
        ui.TrafficSignalViolation = Make("TrafficSignalViolation", null, false);
        ui.TurnWithouIndicator = Make("TurnWithoutIndicator", null, false);
        ui.IndicatorNotSwitchedOff = Make("IndicatorNotSwitchedOff", null, false);
        ui.CollideWithObject = Make("CollideWithObject", null, false);
        ui.innerCam = Make("InnerCam");
        ui.camOutside = Make("CamOutside");
        ui.camOutside.AddComponent<Camera>();
        ui.leftLight = Make("LeftLight", null, false);
        ui.rightLight = Make("RightLight", null, false);

        var pole = Make("SignalPole");
        // Only the red lamp starts shown; yellow and green are hidden children of the pole.
        var lamps = new[] { Make("Red", pole), Make("Yellow", pole, false), Make("Green", pole, false) };
        var stopLine = Make("StopLine");
        stopLine.AddComponent<Collider>();
        stopLine.AddComponent<ViolationDetector>();
        var zone = Make("SignalZone");
        zone.AddComponent<Collider>();
        zone.AddComponent<TSTrafficLightGroupManager>();
        var signal = zone.AddComponent<SignalDetector>();
        signal.red = lamps[0];
        signal.yellow = lamps[1];
        signal.green = lamps[2];
        signal.redSign = Make("RedSign", null, false);
        signal.yellowSign = Make("YellowSign", null, false);
        signal.greenSign = Make("GreenSign", null, false);

        var junction = Make("Junction");
        // Cube1 to Cube4 under Junction carry the tags "1" to "4".
        for (int i = 1; i <= 4; i++) Make("Cube" + i, junction, true, i.ToString()).AddComponent<Collider>();
        // Road and SideWalk are tagged by name; Wall stays Untagged.
        Make("Road", null, true, "Road").AddComponent<Collider>();
        Make("SideWalk", null, true, "SideWalk").AddComponent<Collider>();
        Make("Wall").AddComponent<Collider>();

        var traffic = Make("TrafficManager");
        traffic.AddComponent<TrafficManager>();
        var wheels = new GameObject[4];
        for (int i = 1; i <= 4; i++)
        {
            // Four cars tagged TrafficCar under TrafficManager, each with a Wheel child tagged
            // Wheel; wheels keeps them in order, and each hoMove starts disabled.
            var car = Make("TrafficCar" + i, traffic, true, "TrafficCar");
            car.AddComponent<hoMove>().enabled = false;
            car.AddComponent<Collider>();
            wheels[i - 1] = Make("Wheel" + i, car, true, "Wheel");
        }

        var arrow = Make("DirectionArrow").AddComponent<Arrow>();
        arrow.leftCamOffAtDashboardView = Make("LeftCam");
        arrow.arrowDashBoardViewPosition = Make("ArrowDashboardPosition").transform;
        arrow.arrowOriginalposition = Make("ArrowOriginalPosition").transform;

        // GestureCam1 and GestureCam2 form one array shared by camtoggle and gesturecam;
        // trafficLightCam is shared with TrafficLight, and all five camera scripts get
        // ui.camOutside.
        var gestureCams = Row("GestureCam", 2, false);
        var trafficLightCam = Make("TrafficLightCam", null, false);
        var toggle = Make("camtoggle").AddComponent<camtoggle>();
        toggle.camOutside = ui.camOutside;
        toggle.GestureCam = gestureCams;
        var gesture = Make("gesturecam").AddComponent<gesturecam>();
        gesture.camOutside = ui.camOutside;
        gesture.GestureCam = gestureCams;
        gesture.trafficLight = trafficLightCam;
        var viper = Make("vipercam").AddComponent<vipercam>();
        viper.camOutside = ui.camOutside;
        viper.ViperCam = Row("ViperCam", 2, false);
        var reverse = Make("ReverseCam").AddComponent<ReverseCam>();
        reverse.camOutside = ui.camOutside;
        reverse.reverseCam = Row("RearCam", 2, false);
        var lightCam = Make("TrafficLight").AddComponent<TrafficLight>();
        lightCam.camOutside = ui.camOutside;
        lightCam.trafficLight = trafficLightCam;
        var wipers = Make("ViperRotation").AddComponent<ViperRotation>();
        wipers.viper = Row("Wiper", 2, true);
        wipers.viper1 = Row("RearWiper", 1, true);
        // The three wiper animations start playing at build time.
        foreach (var wiper in new[] { wipers.viper[0], wipers.viper[1], wipers.viper1[0] }) wiper.AddComponent<Animation>().Play();

        var look = Make("LookCamera");
        // MainCam is LookCamera's own Camera; the object is untagged, so Camera.main never returns
        // it.
        look.AddComponent<TouchInput>().MainCam = look.AddComponent<Camera>();
        var swipe = Make("SwipeCamera");
        swipe.AddComponent<OnDragSwipe>().cam = swipe;
        var tyres = Make("ExtraTyreRotation").AddComponent<ExtraTyreRotation>();
        // The spare tyre turns with Wheel2, the second traffic car's wheel.
        tyres.RotaingTyre = wheels[1];
        tyres.extraTyre = Row("SpareTyre", 1, true);
        Make("Fan").AddComponent<RotationScript>();
        // SetCurrentLevelText sits on the LevelNumber label's own object.
        Label("LevelNumber", null, "").gameObject.AddComponent<SetCurrentLevelText>();
        Make("UIButtonHelper").AddComponent<UIButtonHelper>();
    }

    static void GameOver()
    {
        var screen = Make("GameOver");
        var gameOver = screen.AddComponent<GameOver>();
        gameOver.inAppStore = screen.AddComponent<InAppStore>();
        gameOver.audioSource = screen.AddComponent<AudioSource>();
        gameOver.levelComplete = Asset<AudioClip>("WinSound");
        gameOver.levelFail = Asset<AudioClip>("FailSound");
        gameOver.rateUsDialog = Make("RateUsDialog", null, false);
        gameOver.levelCompleteDialogue = Make("LevelComplete", null, false);
        // Next and Restart are children of LevelComplete, so they show only with it.
        gameOver.NextButton = Make("Next", gameOver.levelCompleteDialogue);
        gameOver.restart2 = Make("Restart", gameOver.levelCompleteDialogue);
        gameOver.levelFailDialogue = Make("LevelFailed", null, false);
        gameOver.TimesUpDialogue = Make("TimesUp", null, false);
        gameOver.TrafficSignalViolation = Make("SignalViolation", null, false);
        gameOver.Violation1TurnwithouIndicator = Make("TurnWithoutIndicator", null, false);
        gameOver.Violation2IndicatorNotSwitchedOff = Make("IndicatorLeftOn", null, false);
        gameOver.removeAds = Row("RemoveAds", 6, true);
    }
}
