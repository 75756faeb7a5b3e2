using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Analytics singleton that lives across scenes. It wraps a GoogleAnalyticsV3 object made from
/// GAv3_Prefab and logs a screen on every scene load.
/// </summary>
public class GoogleAnalytics : MonoBehaviour
{
    private static GoogleAnalytics _instance = null;

    public Object GAv3_Prefab;
    private GoogleAnalyticsV3 m_googleAnalytics;

    public GameAnalytics_Views[] Scene_Views;

    public static GoogleAnalytics instance
    {
        get
        {
            if (_instance == null)
            {
                // An instance already in the scene is preferred. A new one built in code has no
                // prefab or Scene_Views assigned from the inspector.
                _instance = FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;

                // If this game object doesn't exist
                if (_instance == null)
                {
                    // Create a new game object.
                    GameObject go = new GameObject("_googleAnalytics");

                    // Make the object survive between scene loads (optional)
                    DontDestroyOnLoad(go);

                    // Create a new instance of your manager as a component of
                    // the game object you just created. Its Awake runs the instantiate method.
                    _instance = go.AddComponent<GoogleAnalytics>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first instance to wake up is kept and later copies are destroyed, so only one session is
    /// started.
    /// </summary>
    void Awake()
    {
        Debug.Log("Awake Called");

        // If there is no instance yet (no variable assignment)
        if (_instance == null)
        {
            _instance = this;
          
            // Instantiate the manager
            _instance.Instantiate();

            // Make the object survive between scene loads (optional)
            DontDestroyOnLoad(gameObject);

            Debug.Log("New Instance Created in Awake");
        }
        // If the instance variable has already been assigned
        else if (_instance != this)
        {
            Debug.Log("Another Instance Exists So Destroying Current");
            // There is no point in having more than 1 manager (maybe
            // there is but for this case its not important) so we'll
            // destroy the whole object

            Destroy(gameObject);
        }

      
    }

    void OnEnable()
    {
        
    }

    void Instantiate()
    {
        // An instance created by the instance getter has no GAv3_Prefab, so it starts no session
        // and its calls are dropped.
        if (GAv3_Prefab == null)
        {
            return;
        }
        GameObject GAv3Object = Object.Instantiate(GAv3_Prefab) as GameObject;
        m_googleAnalytics = GAv3Object.GetComponent<GoogleAnalyticsV3>();
        m_googleAnalytics.StartSession();

        Debug.Log("Views Count:" + Scene_Views.Length);
    }

    // Use this for initialization
    void Start()
    {
        // OnLevelWasLoaded is not called for the scene this object starts in.
        OnLevelWasLoaded(SceneManager.GetActiveScene().buildIndex);
    }

    void OnLevelWasLoaded(int level)
    {
        Debug.Log("New Scene Is loaded:" + level +" Scene name:" + SceneManager.GetActiveScene().name);

       // Scene_Views is indexed by build index and needs one entry per scene in the build. An
       // instance without a session has none.
       if (m_googleAnalytics)
       {
           SendlogForView(Scene_Views[level]);
       }
    }

    public void SendEvent(GameAnalytics_Events events)
    {
        // Calls made before the session exists are dropped without error.
        if (!m_googleAnalytics)
        {
            return;
        }

        switch (events)
        {
            case GameAnalytics_Events.InAppPurchased:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "InAppPurchased", 1);
                Debug.Log("Logging Event: InAppPurchased");
                break;
            case GameAnalytics_Events.LevelEnded:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelEnded", 1);
                Debug.Log("Logging Event: LevelEnded");
                break;
            case GameAnalytics_Events.LevelStarted:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelStarted", 1);
                Debug.Log("Logging Event: LevelStarted");
                break;
            case GameAnalytics_Events.VehicleSelected:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "VehicleSelected", 1);
                Debug.Log("Logging Event: VehicleSelected");
                break;
            default:
                break;
        }
    }

    public void SendlogForView(GameAnalytics_Views views)
    {
        if(!m_googleAnalytics)
        {
            return;
        }
        switch (views)
        {
            case GameAnalytics_Views.Main_Menu:
                m_googleAnalytics.LogScreen("Main_Menu");
                Debug.Log("Logging Screen: Main_Menu");
                break;
            case GameAnalytics_Views.Vehicle_Selection:
                m_googleAnalytics.LogScreen("Vehicle_Selection");
                break;
            case GameAnalytics_Views.Mode_Selection:
                m_googleAnalytics.LogScreen("Mode_Selection");
                break;
            case GameAnalytics_Views.Level_Selection:
                m_googleAnalytics.LogScreen("Level_Selection");
                Debug.Log("Logging Screen: Level_Selection");
                break;
            case GameAnalytics_Views.Game_Play:
                m_googleAnalytics.LogScreen("Game_Play");
                Debug.Log("Logging Screen: Game_Play");
                break;
            case GameAnalytics_Views.Game_Over:
                m_googleAnalytics.LogScreen("Game_Over");
                Debug.Log("Logging Screen: Game_Over");
                break;
            default:
                break;
        }
    }
}
