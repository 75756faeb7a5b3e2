/*
 * Drives the gameplay scene in one of two modes, picked by the FreeMode preference. Free mode only
 * activates the vehicle chosen by FreeModeCarID and shows a two-second notice on each collision.
 * Career mode activates the level child chosen by LevelID, sets up the vehicle from CarID, and
 * takes its lives from the UIManager's lives array; each frame, Update then advances through the
 * level's child tasks one at a time. Finishing every task, or losing every life, writes the
 * outcome string under the GameOver key and loads the GameOver scene, which reads it back. The
 * shared static vehicleControl feeds the speed label every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;


public class GamePlay : MonoBehaviour {

    public Transform[] vehicles;
    public VehicleCamera vehicleCamera;
    /// <summary>
    /// Static, so it is shared by all instances and keeps its value across scene loads until a
    /// selection method assigns the new vehicle's component. Update reads it every frame.
    /// </summary>
    public static VehicleControl vehicleControl;
    public Text vehicleSpeed;
    GameObject currentLevel;
    /// <summary>
    /// Index of the task child now active in currentLevel. Reaching currentLevel's childCount means
    /// the level is done.
    /// </summary>
    public int currentTaskIndex = 0;
    static int levelNumber;

    public GameObject truck2;

    /// <summary>
    /// Lives left in career mode. It starts at the length of UIManager.lives and drops by one per
    /// collision.
    /// </summary>
    int lifeCounter;

    void Start()
    {

        // Preloads the same interstitial that the GameOver scene shows, and only while Ads is 0.
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }

        Debug.Log("LevelNumber value " + PlayerPrefs.GetInt("LevelID"));
        MoPubAds.hideBanner(true);

            // currentLevel is only assigned in the career branch, so it stays null in free mode.
            // This is why Update keeps free mode away from the task logic.
            if (PlayerPrefs.GetInt("FreeMode") == 1)
            {
                GetSelectedVehicle();
                Debug.Log("FreeMode ");
            }
            else
            {
                Debug.Log("Game Play Mode");
                levelNumber = PlayerPrefs.GetInt("LevelID");
                // Lives come from the size of the UI's lives array. With three entries, the third
                // collision ends the level.
                lifeCounter = GetComponent<UIManager>().lives.Length;

                GetSelectedLevel();
                GetSelectedVehicleCareer();
            }


    }

    void Update()
    {
        // The n0 format rounds to a whole number with group separators, so under an English
        // culture 1234.6 shows as 1,235 Km/Hr.
        vehicleSpeed.text = vehicleControl.speed.ToString("n0") + " Km/Hr";

    


        // Free mode has no tasks and no end condition here, so only the speed label updates.
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            Debug.Log("Running freely in FreeMode");
            
        }

        else

        {
            // The current task is checked once per frame. EnableNextTask only moves on after that
            // task's object has been deactivated.
            if (currentTaskIndex < currentLevel.transform.childCount)
            {
                EnableNextTask();
            }
            else
            {
                Debug.Log("Objective Complete");
                // GameOver.GameStatus looks for this substring to open the level-complete dialog
                // and possibly unlock the next level.
                PlayerPrefs.SetString("GameOver", "LevelComplete"); // Play

                CallGameOver();
            }
        }
    }

    /// <summary>
    /// FreeModeCarID values 1 to 6 pick index 0 to 5 in both VehiclesMainCamera and vehicles. Any
    /// other value leaves every vehicle inactive and vehicleControl unchanged. The if blocks are
    /// not chained, but each tests a different value, so at most one runs.
    /// </summary>
    void GetSelectedVehicle()
    {
        Debug.Log("I am in Free Mode");

        if (PlayerPrefs.GetInt("FreeModeCarID") == 1)
        {

            // The camera object is turned on before the MainCamera lookup below, because
            // FindGameObjectWithTag returns only active objects.
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[0].SetActive(true);
            vehicles[0].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[0];
            // Switch-view slots 1 and 2 get the View3 and View1 transforms, found by name in the
            // scene. The same wiring repeats in every branch.
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[0].GetComponent<VehicleControl>();


            // Set in every branch once a vehicle and its camera are in place.
            Arrow.isCamera = true;


        }

        if (PlayerPrefs.GetInt("FreeModeCarID") == 2)
        {
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[1].SetActive(true);
            vehicles[1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        if (PlayerPrefs.GetInt("FreeModeCarID") == 3)
        {
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[2].SetActive(true);
            vehicles[2].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[2];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[2].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        if (PlayerPrefs.GetInt("FreeModeCarID") == 4)
        {
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[3].SetActive(true);
            vehicles[3].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[3];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[3].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        if (PlayerPrefs.GetInt("FreeModeCarID") == 5)
        {

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[4].SetActive(true);
            vehicles[4].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[4];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[4].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }


        if (PlayerPrefs.GetInt("FreeModeCarID") == 6)
        {
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[5].SetActive(true);
            vehicles[5].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[5];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[5].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        // The Speed text is looked up by name after setup, replacing any reference assigned in the
        // inspector.
        vehicleSpeed = GameObject.Find("Speed").GetComponent<Text>();
    }

    /// <summary>
    /// Career version keyed on CarID, which runs from 1 to 6 and maps to vehicles and
    /// VehiclesMainCamera indexes 0 to 5.
    /// </summary>
    void GetSelectedVehicleCareer()
    {
        Debug.Log("I am in Career Mode");

        // An else-if chain, so only one vehicle is set up. In each branch, the index expression
        // CarID - 1 equals the literal camera index used in that branch.
        if (PlayerPrefs.GetInt("CarID") == 1)
        {
            Debug.Log("car 1 is selected");

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[0].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;


        }

        else if (PlayerPrefs.GetInt("CarID") == 2)
        {
            Debug.Log("car 2 is selected");

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[1].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        else if (PlayerPrefs.GetInt("CarID") == 3)
        {
            Debug.Log("car 3 is selected");
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[2].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        else if (PlayerPrefs.GetInt("CarID") == 4)
        {
            Debug.Log("car 4 is selected");
            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[3].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        else if (PlayerPrefs.GetInt("CarID") == 5)
        {
            Debug.Log("car 5 is selected");

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[4].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }


        else if (PlayerPrefs.GetInt("CarID") == 6)
        {
            Debug.Log("car 6 is selected");

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().VehiclesMainCamera[5].SetActive(true);
            vehicles[PlayerPrefs.GetInt("CarID") - 1].gameObject.SetActive(true);
            vehicleCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCamera>();
            vehicleCamera.target = vehicles[PlayerPrefs.GetInt("CarID") - 1];
            vehicleCamera.cameraSwitchView[1] = GameObject.Find("View3").transform;
            vehicleCamera.cameraSwitchView[2] = GameObject.Find("View1").transform;
            vehicleControl = vehicles[PlayerPrefs.GetInt("CarID") - 1].GetComponent<VehicleControl>();


            Arrow.isCamera = true;

        }

        // Same lookup as in free mode, done after the vehicle is chosen.
        vehicleSpeed = GameObject.Find("Speed").GetComponent<Text>();
    }

    void GetSelectedLevel()
    {
        // LevelID counts from 1 while child indexes count from 0, so LevelID 3 selects the third
        // child of Levels. The Levels object must be active for GameObject.Find to locate it.
        currentLevel = GameObject.Find("Levels").transform.GetChild(PlayerPrefs.GetInt("LevelID") - 1).gameObject;
        currentLevel.SetActive(true);
        // Starts the first task. currentTaskIndex is 0 here unless the inspector sets another
        // value.
        currentLevel.transform.GetChild(currentTaskIndex).gameObject.SetActive(true);
        Debug.Log("selected level in function: " + PlayerPrefs.GetInt("LevelID"));

        if (PlayerPrefs.GetInt("LevelID") == 1)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 2)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 3)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 4)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 5)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 6)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 7)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 8)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 9)
        {
        }

        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
        }


    }

    /// <summary>
    /// The loop runs exactly once, with i equal to currentTaskIndex. Take a level with three tasks:
    /// once task 0 is deactivated the index becomes 1 and task 1 is activated; once task 2 is
    /// deactivated the index becomes 3, which equals childCount, so nothing is activated and the
    /// next Update ends the level.
    /// </summary>
    void EnableNextTask()
    {
        for (int i = currentTaskIndex; i <= currentTaskIndex; i++)
        {
            if ((currentTaskIndex < currentLevel.transform.childCount))
            {
                if (!currentLevel.transform.GetChild(i).gameObject.activeSelf)
                {
                    currentTaskIndex++;
                    // Guards the last task, since otherwise GetChild would be called with an index
                    // equal to childCount.
                    if (currentTaskIndex < currentLevel.transform.childCount)
                    {
                        currentLevel.transform.GetChild(i + 1).gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    void CallGameOver()
    {
        // Logs the Game_Over screen view before the scene changes. The caller has already stored
        // the outcome string that the GameOver scene reads.
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Game_Over);
        Application.LoadLevel("GameOver");
    }

    /// <summary>
    /// Hides the collision notice after waitTime seconds. Each collision starts its own coroutine,
    /// so the earliest running timer is the one that hides the notice.
    /// </summary>
    IEnumerator waitAndSetActiveFalse(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        GameObject.Find("_Manager").GetComponentInParent<UIManager>().CollideWithObject.gameObject.SetActive(false);
    }

    public void collisionOccured()
    {
        // In free mode a collision costs nothing; the notice is shown and hidden again two seconds
        // later.
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            Debug.Log("Collision Occured Method Called freemode");

            GameObject.Find("_Manager").GetComponentInParent<UIManager>().CollideWithObject.gameObject.SetActive(true);
            StartCoroutine(waitAndSetActiveFalse(2.0f));

        }

        else
        {
            // The pre-decrement passes the new count to the UI. With three lives, collisions pass
            // 2, 1 and 0, and the 0 ends the level.
            GetComponent<UIManager>().updateLives(--lifeCounter);

            if (lifeCounter == 0)
            {
                // GameOver.GameStatus matches Crashed to open the fail dialog and play the fail
                // sound.
                PlayerPrefs.SetString("GameOver", "Crashed"); // Play
                CallGameOver();
            }
        }
    }
}
