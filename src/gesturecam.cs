/*
 * Switches the gesture camera view. When camOutside is active it turns on the traffic light and
 * each gesture camera and sets the static UIManager.isOutsideCam to true. Otherwise it turns those
 * off, stores Cam = 1, re-enables camOutside and clears the flag.
 */
using UnityEngine;

public class gesturecam : MonoBehaviour
{
    public GameObject camOutside;
    public GameObject[] GestureCam;
    public GameObject trafficLight;

    public void SwitchCamera()
    {
        if (camOutside.activeSelf)
        {
            // This branch leaves camOutside active.
            trafficLight.SetActive(true);
            Debug.Log("Front Camera ON");
            for (int i = 0; i < GestureCam.Length; i++)
            {
                GestureCam[i].SetActive(true);
            }
            UIManager.isOutsideCam = true;
        }
        else
        {
            trafficLight.SetActive(false);
            Debug.Log("Reverse Camera ON");
            PlayerPrefs.SetInt("Cam", 1);
            for (int i = 0; i < GestureCam.Length; i++)
            {
                GestureCam[i].SetActive(false);
            }
			camOutside.SetActive(true);
            UIManager.isOutsideCam = false;
        }
    }

}
