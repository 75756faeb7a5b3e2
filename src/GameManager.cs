/*
 * A singleton created on demand that keeps level, vehicle, currency and session state. The
 * instance property first searches the scene and then creates a persistent "_gamemanager" object
 * if none exists. Start loads the saved unlocked-level count and rated flag, then increases and
 * saves a play counter. Level, vehicle, currency, test mode and game-over state live only in
 * memory.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Text;



public class GameManager:MonoBehaviour
{
	static GameManager _instance;	
	int _levelNumber=1;
	int _vehicleNumber = 1;
	int _unlockedvehicleNumber = 1;
		
	int _currency;
    int _GameCounter;
    int _unlockedLevels = 1;

    bool _rated;
    bool _testMode;

    GameOverState _gameOverState;
	
	public static bool isActive
	{
		get 
		{
			// Unlike instance, this checks for a manager without creating one.
			return _instance != null;
		}
	}
	
	public static GameManager instance
	{
	
	    get
	    {
	        if(_instance == null)
	        {
	      
	             _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
	             if(_instance == null)
	             {
	                   GameObject go = new GameObject("_gamemanager");
	                   // Keeps the created manager alive across scene loads.
	                   DontDestroyOnLoad(go);
	                   _instance =  go.AddComponent<GameManager>();
	             }
	        }
	    
	        return _instance;
	    }
	
	
	}


    // Use this for initialization
    public void Start()
    {
        Debug.Log("GameManager StartCalled From Scene: " + Application.loadedLevelName);

        Debug.Log("Initilizing GameManager");
        LoadPersistantProperites();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LoadPersistantProperites()
    {
        Debug.Log("Loading Persistant Properites of GameManger");

        _unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);
        // Only the exact string "true" sets the flag; any other value leaves it false.
        if (PlayerPrefs.GetString("Rateuskey") == "true") _rated = true;

        //We retrieve our stored value. If nothing exists, it will
        //default to zero
        _GameCounter = PlayerPrefs.GetInt("gamecountkey", 0);

        //To increase and then save it we write
        _GameCounter = _GameCounter + 1;

        // Each Start adds one and saves at once, so a stored 4 becomes 5.
        PlayerPrefs.SetInt("gamecountkey", _GameCounter);
        PlayerPrefs.Save();
    }

    public void Rateus()
    {
        _rated = true;
        PlayerPrefs.SetString("Rateuskey", "true");
        PlayerPrefs.Save();
    }


	public void LevelCompleted()
	{
		// Increments only the value in memory; nothing is written to PlayerPrefs.
		_levelNumber=_levelNumber+1;	
	}
	public int LevelNumber
	{
		get{return _levelNumber;}
		set{_levelNumber=value;}
	}
	public int VeichleNumber
	{
		get{return _vehicleNumber;}
		set{_vehicleNumber=value;}
	}	
	public int Currency
	{
		get {return _currency; }
		set{_currency=value;}
	}
	
	public int GameCounter
	{
		get{return _GameCounter;}
	}
    
    public bool TestMode
    {
        get { return _testMode; }
        set { _testMode = value; }
    }

    public GameOverState gameOverState
    {
        get { return _gameOverState; }
        set { _gameOverState = value; }
    }

}
