/*
 * Runs the level-selection screen through PlayerPrefs and scene objects whose names are level
 * numbers. Start seeds the unlocked level on first run, hides the lock overlay (first child) of
 * each unlocked button, and preselects the highest unlocked level with its "_2" sprite.
 * SelectLevel accepts only buttons whose overlay is hidden: it stores LevelID and resets the other
 * buttons to "_1" sprites, and a locked button opens the unlockedImage panel instead. OnSelect
 * then loads GamePlay, which reads LevelID.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{

    public GameObject unlockedImage;
    public GameObject loadingImage;
    
    void Awake()
    {
        
    }
	// Use this for initialization
	void Start ()
    {
        SetDefaultLevel();
	}

    void SetDefaultLevel()
    {
        // A missing key reads as 0, so this seeding runs on first launch or whenever the stored
        // value is 0.
        if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel",GameConfigurations.UnlockedLevelsAtStart);
          
            PlayerPrefs.SetInt("FreeMode",0);
             
        }

        // Buttons named "1" up to the unlocked count must exist, because GameObject.Find returns
        // null for a missing one and the chained call then throws.
        for(var i =1;i <= PlayerPrefs.GetInt("UnlockedLevel");i++ )
        {
            GameObject.Find(i.ToString()).transform.GetChild(0).gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("UnlockedLevel"));
        PlayerPrefs.SetInt("FreeMode", 0);
        GameObject.Find(PlayerPrefs.GetInt("UnlockedLevel").ToString()).GetComponent<Image>().sprite = Resources.Load("2D/LevelSelection/" + PlayerPrefs.GetInt("UnlockedLevel").ToString() + "_2", typeof(Sprite)) as Sprite;
    }

    public void SelectLevel(Button button)
    {

        // An inactive lock overlay marks an unlocked level, so the button name must parse as an
        // int.
        if (!GameObject.Find(button.name).transform.GetChild(0).gameObject.activeSelf)
        {
            PlayerPrefs.SetInt("LevelID", int.Parse(button.name));

            GameObject.Find(button.name).GetComponent<Image>().sprite = Resources.Load("2D/LevelSelection/" + button.name + "_2", typeof(Sprite)) as Sprite;

            // Iterates up to TotalLevels, so every button from "1" to that count must exist.
            for (var i = 1; i <= GameConfigurations.TotalLevels; i++)
            {
                if (i == int.Parse(button.name))
                    continue;

                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = Resources.Load("2D/LevelSelection/" + i.ToString() + "_1", typeof(Sprite)) as Sprite;
            }
        }
        else
        {
            unlockedImage.SetActive(true);
           
        }
    }

    public void okBtnClicked()
    {
        unlockedImage.SetActive(false);
    }

    public void OnBack()
    {
        Application.LoadLevel("CarSelection");
    }
        


    public void OnSelect()
    {
        loadingImage.SetActive(true);
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Game_Play);
        Application.LoadLevel("GamePlay");

    }

}
