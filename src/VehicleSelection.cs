/*
 * Runs the vehicle selection screen. Left and right buttons step an index through mainTexture.
 * Each step repaints the car body and shows the matching strengthImage entry while hiding its
 * neighbour. Select saves the index to "VehicleTexture" and opens level selection; back raises a
 * static flag and returns to the main menu.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
	
	public Texture[]	mainTexture;
	public GameObject   carBody;
    public GameObject[] strengthImage;
	public Renderer		carBodyrender; 
    public AudioClip clickSound;

     AudioSource audiosource;
    public static bool isBackButtonPressed ;
    int index;
    void Awake()
    {
        // Requests the selection-scene interstitial ad before Start runs.
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
    }
	void Start () 
	{
        index = 0;
		carBody.GetComponent<Renderer>();
        // Click sounds play through the AudioSource on the main camera, so that camera must carry
        // one.
        audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        strengthImage[index].SetActive(true);
        
	}
	
	// Update()
	void Update () 
	{

    }
	
	// Left Btn
	public void leftBtnClick()
	{
        audiosource.PlayOneShot(clickSound);
        // The index is clamped at 0. At the last index, rightBtnClick leaves it unchanged in the
        // same way.
        if (index > 0)
        {
            index = index - 1;
        }
        carBodyrender.material.mainTexture = mainTexture[index];
        strengthImage[index].SetActive(true);
        // Hides the entry one above the new index, which is the one shown before the step.
        strengthImage[index + 1].SetActive(false);
        Debug.Log(index);
    }

	//RightBtn
	public void rightBtnClick()
	{
        audiosource.PlayOneShot(clickSound);
        if (index < mainTexture.Length - 1)
        {
            index = index + 1;
        }
        carBodyrender.material.mainTexture = mainTexture[index];
        strengthImage[index].SetActive(true);
        strengthImage[index - 1].SetActive(false);
       Debug.Log(index);
    }

	public void selectBtnClick()
	{
        audiosource.PlayOneShot(clickSound);
		PlayerPrefs.SetInt("VehicleTexture", index);
		Application.LoadLevel("LevelSelection");
	}

	public void backtBtnClick()
	{
		audiosource.PlayOneShot(clickSound);
        // The static flag stays set after the scene changes, so other scenes can read it.
        isBackButtonPressed = true;
        Application.LoadLevel("MainMenu");
	}
}
