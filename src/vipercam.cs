/*
 * One-way switch: when camOutside is active, it enables each ViperCam and disables camOutside;
 * otherwise it does nothing.
 */
using UnityEngine;

public class vipercam : MonoBehaviour {

	public GameObject camOutside;
	public GameObject[] ViperCam;


	public void SwitchCamera()
	{
		if (camOutside.activeSelf) 
		{
			Debug.Log("Front Camera ON");
			for (int i =0;i<ViperCam.Length;i++)
			{
				ViperCam[i].SetActive(true);
			}
			camOutside.SetActive(false);
		}
		
    }
}
