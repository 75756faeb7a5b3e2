/*
 * Runs the driving screen's touch controls and shares their state with other scripts through
 * static fields: race, brake, gear, turn and cameraPressed. Start resets those statics, fills in
 * the objective text for the current level and pauses time, and OnObjectiveOK resumes it. Button
 * handlers change the shared state: the clutch must be engaged before a gear button is accepted,
 * and each accepted gear releases it again. In level 1 and in free mode, a tutorial moves through
 * these steps in order: clutch, gear, camera, race, then indicators. Each step hides one button's
 * arrow (its first child) and shows the next one. An indicator left on starts a 15-second
 * countdown that ends in a game-over or, in free mode, a warning popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
	/// <summary>
	/// Static fields survive scene loads, so ResetStaticVariables clears this and the other shared
	/// controls in Start. OnRaceReleased sets it to 0 and OnRacePressed sets it to -1 when gear is
	/// 0.
	/// </summary>
	public static float race;
	public static bool brake;
	private bool clutch;
	private bool rightIndicator;
	private bool leftIndicator;
	public GameObject pauseDialog;
	public GameObject hintDialog;
	public GameObject objectiveDialog;
	public static bool cameraPressed;
	private bool isTutorialComplete;
	private static int LevelNumber;
	/// <summary>
	/// -1 means no gear has been chosen yet (the reset value), 0 is the reverse button (button 7)
	/// and 1 to 6 are the forward buttons.
	/// </summary>
	public static int gear=-1;
	/// <summary>
	/// Holds "Left", "Right" or "Straight" depending on which indicator is on.
	/// </summary>
	public static string turn="Straight";
	public static bool isOutsideCam=true;
	public Text lifeCounter; 
	public GameObject[] lives;
	public GameObject innerCam;
	public GameObject[] VehiclesMainCamera;
	public GameObject[] backViewMirrors;
	public GameObject[] SwitchCameraForReverse;
	public GameObject camOutside;
	public GameObject TrafficSignalViolation;
	public GameObject TurnWithouIndicator;
	public GameObject IndicatorNotSwitchedOff;
	public GameObject CollideWithObject;
	public AudioSource audioSource;
	public AudioClip BrakeSound;
	public GameObject leftLight;
	public GameObject rightLight;



	void OnEnable(){

	}
	
	void OnDisable(){

	}

	void Awake() {
	}

	public void onVideoWatch(){
		Time.timeScale = 1;
	}

	public void OnCrossVide(){

		PlayerPrefs.SetString ("GameOver", "TrafficSignalViolation");

		Application.LoadLevel ("GameOver");
		
		

	}
	/// <summary>
	/// Free mode skips the objective and hides all four violation popups. Both paths end with
	/// timeScale 0, so the scene stays frozen until a handler such as OnObjectiveOK sets it back to
	/// 1.
	/// </summary>
	void Start(){
		
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {

			ResetStaticVariables ();

			TrafficSignalViolation.SetActive(false);
			TurnWithouIndicator.SetActive(false);
			IndicatorNotSwitchedOff.SetActive(false);
			CollideWithObject.SetActive(false);

		} else {
			PlayerPrefs.SetInt ("FreeMode", 0);
			ResetStaticVariables();
			
			ShowObjective (PlayerPrefs.GetInt ("LevelID"));
		}
		

		Time.timeScale=0;
	}

	/// <summary>
	/// Counts the seconds left before an indicator that is still on counts as a violation.
	/// WaitForTurn decrements it once per second.
	/// </summary>
	private float turnTimer=15;

	void Update() {
		// Any click or tap hides the hint dialog and, if the left indicator button exists, its
		// tutorial arrow.
		if (Input.GetMouseButtonDown (0)) {
			hintDialog.SetActive(false);
			if(GameObject.Find("IndicatorL"))
			GameObject.Find("IndicatorL").transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	public void OnRacePressed(){
		// Accelerating needs the clutch released. A gear of -1 (none chosen) falls through to the
		// shift-gear hint.
		if (!clutch) {
			if (gear > 0) {
				race = 1;
				Debug.Log("Gear 1 is pressed");
			}
			else if(gear == 2){
				race = 2;

				Debug.Log("Gear 2 is pressed");
			}
			else if(gear ==3)
				{

				race = 3;
				Debug.Log("Gear 3 is pressed");
			}
			else if(gear ==4){

				race = 4;
				Debug.Log("Gear 4 is pressed");

			}
			else if(gear ==5){

				race = 5;
				Debug.Log("Gear 5 is pressed");

			}else if(gear ==0){
				
				// Gear 0 only comes from the reverse button, so race becomes negative.
				race=-1;
			}
			else {
				// GameObject.Find returns only active objects, so the hint is suppressed while any
				// object named "Arrow" is showing.
				if(!GameObject.Find("Arrow"))
					ShowHint ("PLEASE SHIFT GEAR TO ACCELERATE.");
			}
		} else {
			if(!GameObject.Find("Arrow"))
				ShowHint ("PLEASE RELEASE CLUTCH TO ACCELERATE.");
		}
	}

	public void OnRaceReleased(){
		race = 0;

		// Final tutorial step: if the race arrow is still showing, hide it, point at the left
		// indicator and mark the tutorial complete so the earlier steps stop firing.
		if (!isTutorialComplete) {
			if (PlayerPrefs.GetInt ("LevelID") == 1 && GameObject.Find("Race").transform.GetChild(0).gameObject.activeSelf) {
				GameObject.Find ("Race").transform.GetChild (0).gameObject.SetActive (false);
				ShowHint ("USE INDICATORS TO TURN LEFT OR RIGHT.");
				GameObject.Find ("IndicatorL").transform.GetChild (0).gameObject.SetActive (true);
				isTutorialComplete = true;

			}
			if (PlayerPrefs.GetInt ("FreeMode") == 1 && GameObject.Find("Race").transform.GetChild(0).gameObject.activeSelf) {
				GameObject.Find ("Race").transform.GetChild (0).gameObject.SetActive (false);
				ShowHint ("USE INDICATORS TO TURN LEFT OR RIGHT.");
				GameObject.Find ("IndicatorL").transform.GetChild (0).gameObject.SetActive (true);
				isTutorialComplete = true;

			}
		}

	}

	public void OnBrakePressed(){
		brake = true;
		audioSource.PlayOneShot(BrakeSound);
	}

	public void OnBrakeReleased(){
		brake = false;
	}

	public void OnClutchClicked(){
		// The clutch is a toggle, not a hold. Its sprite swaps between Clutch2 (engaged) and
		// Clutch1 (released).
		clutch = !clutch;

		if (clutch) {
			Debug.Log("Clutch is pressed");
			GameObject.Find("Clutch").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/Clutch2");

			// The gear step starts only if the race arrow is not already active, so a later
			// tutorial step is not pushed back.
			if (!isTutorialComplete) {
				if (PlayerPrefs.GetInt ("LevelID") == 1) {
					GameObject.Find ("Clutch").transform.GetChild (0).gameObject.SetActive (false);
					if(!GameObject.Find ("Race").transform.GetChild (0).gameObject.activeSelf){
					Debug.Log("Gear Found");
						ShowHint ("PLEASE SHIFT GEAR.");
						GameObject.Find ("Gear").transform.GetChild (0).gameObject.SetActive (true);
				}
			}
				if (PlayerPrefs.GetInt ("FreeMode") == 1) {
					GameObject.Find ("Clutch").transform.GetChild (0).gameObject.SetActive (false);
					if (!GameObject.Find ("Race").transform.GetChild (0).gameObject.activeSelf) {
						ShowHint ("PLEASE SHIFT GEAR.");
						GameObject.Find ("Gear").transform.GetChild (0).gameObject.SetActive (true);
					}
				}
			}
		} else {
			GameObject.Find("Clutch").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/Clutch1");
			if (!isTutorialComplete) {
				if (PlayerPrefs.GetInt ("LevelID") == 1) {
					GameObject.Find ("Clutch").transform.GetChild (0).gameObject.SetActive (false);
					if(!GameObject.Find ("Gear").transform.GetChild (0).gameObject.activeSelf){
						ShowHint ("NOW PRESS CAMERA TO SWITCH CAMERA.");
						GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (true);
				}
			}
				if (PlayerPrefs.GetInt ("FreeMode") == 1) {
					GameObject.Find ("Clutch").transform.GetChild (0).gameObject.SetActive (false);
					if (!GameObject.Find ("Gear").transform.GetChild (0).gameObject.activeSelf) {
						ShowHint ("NOW PRESS CAMERA TO SWITCH CAMERA.");
						GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (true);
					}
				}
			}
		}
	}

	public void OnGearPressed(Button button){
		if (clutch) {

			// Gear button names must be integer text from 1 to 7, or int.Parse throws. Button 7 is
			// reverse and is mapped to gear 0 below.
			int buttonNumber= int.Parse(button.name);
			
			if(buttonNumber == 7)
			{
                // Choosing reverse releases the clutch, just like a forward gear does further
                // down.
                clutch = !clutch;
                GameObject.Find("Clutch").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/Clutch1");
                buttonNumber = 0;
                Debug.Log
	                (" Reverse "); 

				//code to enable rearView
				if(PlayerPrefs.GetInt ("FreeMode") == 0){
					// Outside free mode, Switch 1 on the camera's VehicleCamera turns on the
					// back-view mirror for the current CarID (1-based, hence the -1). Switch 0 is
					// changed to 2.
					if(GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch==1){
						backViewMirrors[PlayerPrefs.GetInt("CarID")-1].SetActive(true);
                        Debug.Log(" Switch 1");

                        
                    }

                    if (GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch == 0)
                    {
                        Debug.Log(" Switch 2");
                        GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch = 2;
                    }
				}

				// Free mode indexes the mirrors by FreeModeCarID instead.
				if(PlayerPrefs.GetInt ("FreeMode") == 1 && GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch==1){
					backViewMirrors[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(true);
				}

			}

			// Any forward gear sets the outside camera to match isOutsideCam, releases the clutch
			// and undoes the reverse changes: it hides the mirror when Switch is 1 and puts a
			// Switch of 2 back to 0.
			if(buttonNumber == 1 || buttonNumber == 2 || buttonNumber == 3 || buttonNumber ==4 || buttonNumber == 5 || buttonNumber == 6)
			{

				if(!isOutsideCam)
				{
					camOutside.SetActive(false);
				}



				else
				{
					camOutside.SetActive(true);
				}

                clutch = !clutch;
                GameObject.Find("Clutch").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/Clutch1");

				//code to disable rear view
				if(PlayerPrefs.GetInt ("FreeMode") == 0){
					if(GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch==1){
						backViewMirrors[PlayerPrefs.GetInt("CarID")-1].SetActive(false);

					}
	                    if (GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch == 2)
	                    {
	                        GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch = 0;
	                    }
				}


				if(PlayerPrefs.GetInt ("FreeMode") == 1 && GameObject.FindGameObjectWithTag("MainCamera").GetComponentInParent<VehicleCamera>().Switch==1){
					backViewMirrors[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);
				}
				

			}

			// The number is compared with the current gear to choose the shift direction. Example:
			// from gear 3, reverse (0) calls ShiftDown. From the initial -1, gear 1 calls ShiftUp.
			// Pressing the same gear makes no shift call.
			if(buttonNumber > gear){
				gear = buttonNumber;
				GamePlay.vehicleControl.ShiftUp();
			}
			else if(buttonNumber < gear){
				gear = buttonNumber;
				GamePlay.vehicleControl.ShiftDown();
			}
			else
				gear = buttonNumber;
			Debug.Log ("Button Name" + button.name + GameObject.Find (button.name).GetComponent<Image> ().color.a);
			// Highlights the pressed button in white. The loop makes every "Gear"+i image fully
			// transparent unless that number appears in the pressed button's name.
			GameObject.Find (button.name).GetComponent<Image> ().color = Color.white;	
			for(int i=1; i<=7; i++) {
				if (button.name.Contains(i.ToString())) {
					continue;
				} else {
					GameObject.Find("Gear"+i.ToString()).GetComponent<Image> ().color = new Color(0, 0, 0, 0);
				}
			}

			// Tutorial gear step: hide the gear arrow and point at the camera button.
			if (!isTutorialComplete) {
				if (PlayerPrefs.GetInt ("LevelID") == 1) {
					GameObject.Find ("Gear").transform.GetChild (0).gameObject.SetActive (false);
					
					ShowHint ("NOW PRESS CAMERA TO SWITCH CAMERA.");
					GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (true);
				}
				if (PlayerPrefs.GetInt ("FreeMode") == 1) {
					GameObject.Find ("Gear").transform.GetChild (0).gameObject.SetActive (false);
					
					ShowHint ("NOW PRESS CAMERA TO SWITCH CAMERA.");
					GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (true);
				}
			}
						
			
		} else {
			if(!GameObject.Find("Arrow"))
				ShowHint ("PLEASE PRESS CLUTCH TO SWITCH GEAR.");
		}
	}

	public void OnRightIndicatorClicked(){
		// The left and right indicators exclude each other. Turning one on switches the other off
		// and cancels its timers before this side's timers are started.
		rightIndicator = !rightIndicator;
		if (rightIndicator) {
			turn = "Right";
			GameObject.Find("IndicatorR").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/RightIndicator2");
			GameObject.Find("IndicatorLights").transform.GetChild (1).gameObject.SetActive (true);


			rightLight.SetActive(true);
			if(leftIndicator)
			{
				GameObject.Find("IndicatorL").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/LeftIndicator1");
				GameObject.Find("IndicatorLights").transform.GetChild (0).gameObject.SetActive (false);
				rightLight.SetActive(true);
				leftLight.SetActive(false);

				leftIndicator = !leftIndicator;
				CancelInvoke("WaitForTurn");
				CancelInvoke("IndicatorAnimation");
			}
			// Restarts the 15-second countdown. WaitForTurn first runs after one second, and the
			// blink toggles every half second. Both follow scaled time, so they stall while the
			// game is paused.
			turnTimer = 15;
			InvokeRepeating("WaitForTurn",1,1);
			InvokeRepeating("IndicatorAnimation",0,0.5f);
		} else {
			// Turning the indicator off stops both the countdown and the blinking.
			turn = "Straight";
			GameObject.Find("IndicatorR").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/RightIndicator1");
			GameObject.Find("IndicatorLights").transform.GetChild (1).gameObject.SetActive (false);
			CancelInvoke("WaitForTurn");
			CancelInvoke("IndicatorAnimation");
			rightLight.SetActive(false);
		}
	}

	public void OnLeftIndicatorClicked(){
		leftIndicator = !leftIndicator;
		if (leftIndicator) {
			turn = "Left";
			GameObject.Find("IndicatorL").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/LeftIndicator2");
			GameObject.Find("IndicatorLights").transform.GetChild (0).gameObject.SetActive (true);
			leftLight.SetActive(true);	
			if(rightIndicator)
			{
				GameObject.Find("IndicatorR").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/RightIndicator1");
				GameObject.Find("IndicatorLights").transform.GetChild (1).gameObject.SetActive (false);
				leftLight.SetActive(true);
				rightLight.SetActive(false);
				rightIndicator = !rightIndicator;
				
				CancelInvoke("WaitForTurn");
				CancelInvoke("IndicatorAnimation");
			}
			turnTimer = 15;
			InvokeRepeating("WaitForTurn",1,1);
			InvokeRepeating("IndicatorAnimation",0,0.5f);
		} else {
			turn = "Straight";
			GameObject.Find("IndicatorL").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/LeftIndicator1");
			GameObject.Find("IndicatorLights").transform.GetChild (0).gameObject.SetActive (false);
			CancelInvoke("WaitForTurn");
			CancelInvoke("IndicatorAnimation");
			leftLight.SetActive(false);
		}
	}

	/// <summary>
	/// When the count reaches 0 the countdown cancels itself and does not restart until an
	/// indicator is switched on again. The blinking keeps going.
	/// </summary>
	void WaitForTurn(){
		turnTimer--;

		
		if (turnTimer == 0) {
			CancelInvoke("WaitForTurn");

			// Free mode shows the IndicatorNotSwitchedOff popup for 2 seconds. Otherwise the scene
			// switches to GameOver with "Violation2" saved as the reason.
			if (PlayerPrefs.GetInt ("FreeMode") == 1)
            {

                Debug.Log("Violation2 is occured");

                IndicatorNotSwitchedOff.gameObject.SetActive(true);
				StartCoroutine(waitAndSetActiveFalse(2f));

			} else {
				PlayerPrefs.SetInt ("FreeMode", 0);
				PlayerPrefs.SetString("GameOver","Violation2");
				
				Application.LoadLevel("GameOver");
			}
		}
	}

	/// <summary>
	/// Hides the indicator popup after the delay. WaitForSeconds uses scaled time.
	/// </summary>
	IEnumerator waitAndSetActiveFalse(float waitTime){
		
		yield return new WaitForSeconds(waitTime);
        IndicatorNotSwitchedOff.SetActive(false);
		
	}

	/// <summary>
	/// Freezes the game until OnResume sets timeScale back to 1.
	/// </summary>
	public void OnPause(){
		pauseDialog.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Tutorial camera step: runs only while the camera arrow is showing, then points at the race
	/// button.
	/// </summary>
	public void OnCamera(){
		cameraPressed = true;

		if (!isTutorialComplete) {
			if (PlayerPrefs.GetInt ("LevelID") == 1 && GameObject.Find("Camera").transform.GetChild(0).gameObject.activeSelf) {
				GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (false);
				ShowHint ("NOW PRESS RACE AND USE TILT TO STEER.");
				GameObject.Find ("Race").transform.GetChild (0).gameObject.SetActive (true);
				
			}
			if (PlayerPrefs.GetInt ("FreeMode") == 1 && GameObject.Find("Camera").transform.GetChild(0).gameObject.activeSelf) {
				GameObject.Find ("Camera").transform.GetChild (0).gameObject.SetActive (false);
				ShowHint ("NOW PRESS RACE AND USE TILT TO STEER.");
				GameObject.Find ("Race").transform.GetChild (0).gameObject.SetActive (true);
				
			}
		}
	}

	public void OnHome(){

		// An interstitial ad is shown only when the "Ads" preference is 0. Leaving sets timeScale
		// to 0, while OnRestart sets it to 1.
		if (PlayerPrefs.GetInt ("Ads") == 0) {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);	
		}
		
		Application.LoadLevel (0);
		Time.timeScale = 0;
	}
	public void OnGPHome(){
	
		Application.LoadLevel ("LevelSelection");
		Time.timeScale = 0;
	}

	public void OnResume(){
		pauseDialog.SetActive (false);
		Time.timeScale = 1;
	}

	public void OnRestart(){
		if (PlayerPrefs.GetInt ("Ads") == 0) {
			
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);	
		}
		// Reloads the current scene. Start then resets the static controls.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Level IDs 1 to 10 each set the objective text. Any other ID leaves the dialog's text
	/// unchanged.
	/// </summary>
	void ShowObjective(int levelID){
		switch (levelID) {
		case 1:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="REFUEL BUS FROM PETROL PUMP.";
			break;
		case 2:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO THE PARKING SPOT.";
			break;
		case 3:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO THE PARKING SPOT WHILE FOLLOWING ALL " +
				" RULES.";
			break;
		case 4:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TRANSPORTER TO THE PARKING SPOT.";
			break;
		case 5:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE FUEL BUS TO THE PETROL PUMP PARKING SPOT.";
			break;
		case 6:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE LOADER BUS TO THE " +
				" OFFICE BUILDING SPOT.";
			break;
		case 7:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO REFUEL STATION, THEN DRIVE TO RIGHT PARKING SPOT.";
			break;
		case 8:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO TYRE SHOP, THEN DRIVE" +
				" CAR TRANSPORTER TO SHOW ROOM SPOT.";
			break;
		case 9:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO DUMPING SPOT, THEN DRIVE CAR TRANSPORTER TO PARKING SPOT.";
			break;
		case 10:
			objectiveDialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text="DRIVE BUS TO REFUEL STATION, THEN PARK BUS LOADER AT PARKING SPOT.";
			break;
		}
	}

	public void OnObjectiveOK(){
		// Closes the objective, unpauses the game and starts the tutorial at the clutch step.
		GameObject.Find ("OK").transform.parent.gameObject.SetActive (false);
		GameObject.Find ("ObjectiveImage").transform.gameObject.SetActive (false);
		Time.timeScale = 1;
		if (!isTutorialComplete) {
			if (PlayerPrefs.GetInt ("LevelID") == 1) {
				ShowHint ("PLEASE PRESS CLUTCH.");
				GameObject.Find("Clutch").transform.GetChild(0).gameObject.SetActive(true);
			}
			if (PlayerPrefs.GetInt ("FreeMode") == 1) {
				ShowHint ("PLEASE PRESS CLUTCH.");
				GameObject.Find("Clutch").transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows the dialog and replaces its first child's text. Each new hint overwrites the previous
	/// one.
	/// </summary>
	void ShowHint(string hintText){
		StartCoroutine (DialogueDelay (10f)); 
		hintDialog.SetActive (true);
		hintDialog.transform.GetChild (0).GetComponent<Text> ().text = hintText;
	}

	public void OnHintOK(){
		// Because Find returns only active objects, this closes whichever dialog currently has an
		// active "OK" button.
		GameObject.Find ("OK").transform.parent.gameObject.SetActive (false);
		GameObject.Find ("IndicatorL").transform.GetChild(0).gameObject.SetActive(false);
	}
	IEnumerator DialogueDelay(float delaytime){
		yield return new WaitForSeconds (delaytime);
	}

	/// <summary>
	/// Statics are not reset by scene loads, so values from the previous run would otherwise carry
	/// over.
	/// </summary>
	private void ResetStaticVariables(){
		race = 0;
		brake = false;
		gear = -1;
		turn = "Straight";
		cameraPressed = false;

	}

	/// <summary>
	/// Called every 0.5 seconds. Child 0 of IndicatorLights is the left lamp and child 1 the right
	/// lamp, and each is flipped while its indicator is on.
	/// </summary>
	void IndicatorAnimation(){
		if (leftIndicator) {
			GameObject.Find("IndicatorLights").transform.GetChild (0).gameObject.SetActive (!GameObject.Find ("IndicatorLights").transform.GetChild (0).gameObject.activeSelf);
		}
		if (rightIndicator) {
			GameObject.Find("IndicatorLights").transform.GetChild (1).gameObject.SetActive (!GameObject.Find ("IndicatorLights").transform.GetChild (1).gameObject.activeSelf);
		}

	}

	public void updateLives(int lifeIndex){
		// Hides the life icon at the given index. An index outside the lives array throws.
		lives[lifeIndex].SetActive(false);
	}
	void showBackViewMirror(bool enable){
	}
	
}
