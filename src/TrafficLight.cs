/*
 * Flips between the outside camera and the trafficLight object: whichever one is active is turned
 * off and the other is turned on.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {

	public GameObject camOutside;
	public GameObject trafficLight;
	
	public void SwitchCamera()
	{
		if (camOutside.activeSelf) {
			trafficLight.SetActive(true);
			camOutside.SetActive(false);
		} else {
			trafficLight.SetActive(false);
			camOutside.SetActive(true);
		}
		
	}

}
