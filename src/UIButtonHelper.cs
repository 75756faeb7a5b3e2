/*
 * Holds handlers for UI button events: loading a scene by build index, quitting the application,
 * closing or toggling dialogs, and recording a rating in PlayerPrefs. LoadNext_Level also moves
 * GameManager.instance.LevelNumber forward before loading, wrapping from the last level back to
 * the first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIButtonHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void feedBack()
    {

    }


    public void Load_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           Load_Level");
        
        Application.LoadLevel(load_level );
    }



    public void More_Apps()
    {
        Debug.Log("[UIButtonHelper]           More_Apps");
    }

    public void RateUs()
    {
        Debug.Log("[UIButtonHelper]           RateUs");
        
    }

    public void Rate_Us(GameObject Rate_us_dialogue,GameObject GameOver_Dilogue)
    {
        Debug.Log("[UIButtonHelper]           Rate_Us");
        PlayerPrefs.SetString("rateUs","rated");
        // Save writes the rateUs value to disk right away instead of waiting for the application
        // to quit.
        PlayerPrefs.Save();
        GameOver_Dilogue.SetActive(true);
        Rate_us_dialogue.SetActive(false);
    }


    public void Exit_Yes()
    {
        Debug.Log("[UIButtonHelper]           Exit_Yes");
        Application.Quit();
    }
    public void Exit_No(GameObject Exit_Dilougue)
    {
        Debug.Log("[UIButtonHelper]           Exit_No");
        Exit_Dilougue.SetActive(false);
    }



    public void LoadNext_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           LoadNext_Level");
        
        // Wraps after the last level. With TotalLevels at 10, LevelNumber 10 becomes 1 and 7
        // becomes 8, while the scene loaded is still the load_level argument.
        if (GameManager.instance.LevelNumber == GameConfigurations.TotalLevels)
        {
            GameManager.instance.LevelNumber = 1;
        }
        else
        {
            GameManager.instance.LevelNumber++;
        }

        Application.LoadLevel(load_level);
  
    }

    public void Toggle_GameObject_ActiveState(GameObject go)
    {
        Debug.Log("[UIButtonHelper]           Toggle_GameObject_ActiveState");
        
        // Flips only the object's own active flag, so an inactive parent can keep it hidden even
        // after it is turned on.
        go.SetActive(!go.activeSelf);

      

    }

    public void Restart_Level(GameObject next)
    {
        Debug.Log("[UIButtonHelper]           Restart_Level");
        
       
    }


    public void SetActive_True(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetActive_False(GameObject obj)
    {
        obj.SetActive(false);
    }

}
