/*
 * Runs the car picker. Six cars are children of "Main Camera", and only the one at index carID - 1
 * is active and spinning. OnNext and OnPrev move carID within 1..6, swap which child is active,
 * save the choice under FreeModeCarID, and switch the matching label under "Next". The spec panels
 * under "Specs" open and close by the saved FreeModeCarID. OnSelect copies carID into CarID and
 * loads the free-mode scene or level selection, depending on the FreeMode pref.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    /// <summary>
    /// The shown car, counted from 1. The child index is carID - 1, and OnNext and OnPrev keep the
    /// value within 1..6.
    /// </summary>
    int carID = 1;
    /// <summary>
    /// Degrees per second. Time.deltaTime makes the spin independent of frame rate, so 90 at 0.02 s
    /// per frame turns the car 1.8 degrees.
    /// </summary>
    public float carRotationSpeed = 90f;
    // Use this for initialization
    void Start()
    {
        // Sets normal game speed again in case an earlier scene left time paused or slowed.
        Time.timeScale = 1;
        // An unset Ads pref reads as 0, so the interstitial shows until that pref is set to
        // something else.
        if (PlayerPrefs.GetInt("Ads") == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        }

        SetDefaultCar();
    }

    void Update()
    {

        RotateCar();

    }

    private void SetDefaultCar()
    {
        // Activates only the first child; the other cars keep the active state they have in the
        // scene.
        GameObject.Find("Main Camera").transform.GetChild(carID - 1).gameObject.SetActive(true);
        // Saves the starting car so the spec handlers and later scenes see 1 even if Next is never
        // pressed.
        PlayerPrefs.SetInt("FreeModeCarID", carID);
        Debug.Log("Free mode: " + PlayerPrefs.GetInt("FreeMode"));
        Debug.Log("FreeModeCarID" + carID);
        Debug.Log("Free Mode Value" + PlayerPrefs.GetInt("FreeMode"));
    }

    private void RotateCar()
    {
        // Spins the active car about its local Y axis; "Main Camera" is looked up by name on every
        // frame.
        GameObject.Find("Main Camera").transform.GetChild(carID - 1).Rotate(0, Time.deltaTime * carRotationSpeed, 0);
    }


    public void OnNext()
    {
        // At car 6 the press does not change the car, but the label chain below still runs for car
        // 6.
        if (carID < 6)
        {
            carID++;
            // After the increment, carID - 2 is the old car's child, so going from 2 to 3 hides
            // child 1 and shows child 2.
            GameObject.Find("Main Camera").transform.GetChild(carID - 2).gameObject.SetActive(false);
            GameObject.Find("Main Camera").transform.GetChild(carID - 1).gameObject.SetActive(true);
            PlayerPrefs.SetInt("FreeModeCarID", carID);
            Debug.Log("FreeModeCarID" + carID);
        }
        // Reads back the pref just saved. Each case shows the new car's label and hides the one
        // before it, so car 3 shows child 2 and hides child 1.
        if (PlayerPrefs.GetInt("FreeModeCarID") == 1)
        {
            GameObject.Find("Next").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 2)
        {
            GameObject.Find("Next").transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 3)
        {
            GameObject.Find("Next").transform.GetChild(2).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 4)
        {
            GameObject.Find("Next").transform.GetChild(3).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 5)
        {
            GameObject.Find("Next").transform.GetChild(4).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(3).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 6)
        {
            GameObject.Find("Next").transform.GetChild(5).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(4).gameObject.SetActive(false);
        }
    }

    public void OnPrev()
    {
        // At car 1 nothing changes. Otherwise, after the decrement carID is the old car's child
        // index, so going from 3 to 2 hides child 2 and shows child 1.
        if (carID > 1)
        {
            carID--;
            GameObject.Find("Main Camera").transform.GetChild(carID).gameObject.SetActive(false);
            GameObject.Find("Main Camera").transform.GetChild(carID - 1).gameObject.SetActive(true);
            PlayerPrefs.SetInt("FreeModeCarID", carID);
            Debug.Log("FreeModeCarID" + carID);
        }
        // Mirror of OnNext: shows the new car's label and hides the one after it, so car 2 shows
        // child 1 and hides child 2.
        if (PlayerPrefs.GetInt("FreeModeCarID") == 1)
        {
            GameObject.Find("Next").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 2)
        {
            GameObject.Find("Next").transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 3)
        {
            GameObject.Find("Next").transform.GetChild(2).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(3).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 4)
        {
            GameObject.Find("Next").transform.GetChild(3).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(4).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 5)
        {
            GameObject.Find("Next").transform.GetChild(4).gameObject.SetActive(true);
            GameObject.Find("Next").transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 6)
        {
            GameObject.Find("Next").transform.GetChild(5).gameObject.SetActive(true);
        }
    }

 

    /// <summary>
    /// Opens the spec panel at child FreeModeCarID - 1 under "Specs"; a saved value outside 1..6
    /// opens nothing.
    /// </summary>
    public void OnSpecsClicked(bool press)
    {


        if (PlayerPrefs.GetInt("FreeModeCarID") == 1)
        {
            GameObject.Find("Specs").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 2)
        {
            GameObject.Find("Specs").transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 3)
        {
            GameObject.Find("Specs").transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 4)
        {
            GameObject.Find("Specs").transform.GetChild(3).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 5)
        {
            GameObject.Find("Specs").transform.GetChild(4).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 6)
        {
            GameObject.Find("Specs").transform.GetChild(5).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the panel chosen by the current FreeModeCarID, which is the same lookup
    /// OnSpecsClicked uses.
    /// </summary>
    public void OnCrossedBtnClicked()
    {


        if (PlayerPrefs.GetInt("FreeModeCarID") == 1)
        {
            GameObject.Find("Specs").transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 2)
        {
            GameObject.Find("Specs").transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 3)
        {
            GameObject.Find("Specs").transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 4)
        {
            GameObject.Find("Specs").transform.GetChild(3).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 5)
        {
            GameObject.Find("Specs").transform.GetChild(4).gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("FreeModeCarID") == 6)
        {
            GameObject.Find("Specs").transform.GetChild(5).gameObject.SetActive(false);
        }
    }

    public void OnBack()
    {
        Application.LoadLevel("MainMenu");
    }

    public void OnSelect()
    {
        // Both paths send an analytics view before loading the scene.
        Debug.Log("Free mode On Select: " + PlayerPrefs.GetInt("FreeMode"));
        // UIManager and Arrow read the chosen car as "CarID" in career play.
        PlayerPrefs.SetInt("CarID", carID);
        // The default of 0 sends an unset FreeMode pref to level selection.
        if (PlayerPrefs.GetInt("FreeMode", 0) == 1)
        {
            GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Game_Play);
            Application.LoadLevel("FreeMode2");
        }
        else
        {
            GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Level_Selection);
            Application.LoadLevel("LevelSelection");
        }
    }
	
}
