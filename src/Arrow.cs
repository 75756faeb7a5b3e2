/*
 * Each frame while the static isCamera flag is set, this reads the main camera's
 * VehicleCamera.Switch value and shows or hides a dashboard-view object and entries in UIManager's
 * backViewMirrors and SwitchCameraForReverse arrays. The free-mode branch picks array entries with
 * FreeModeCarID. The career branch (FreeMode 0) also needs a Task-tagged object, turns this
 * transform toward it, and picks entries with CarID. Both branches use car ID minus one as the
 * array index, so car 1 maps to element 0.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    /// <summary>
    /// Static so other scripts can turn the per-frame camera handling on or off; while it is false,
    /// Update changes nothing.
    /// </summary>
    public static bool isCamera = false;
	/// <summary>
	/// Looked up again from the Task-tagged object on every career-mode frame, so a moving or
	/// replaced target is followed.
	/// </summary>
	Transform objectToLookAt;

	public Transform arrowDashBoardViewPosition;
	public Transform arrowOriginalposition;
	
	/// <summary>
	/// Hidden in view 1 and shown in views 0, 2 and 3, in both branches.
	/// </summary>
	public GameObject leftCamOffAtDashboardView;

	/// <summary>
	/// Fetched from Camera.main on every frame that a branch runs, so a change of main camera is
	/// picked up at once.
	/// </summary>
	VehicleCamera vehicleCamera;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {



        // Free-mode branch. FreeMode is read again below, and it cannot be both 1 and 0, so at
        // most one of the two branches runs per frame.
        if ((PlayerPrefs.GetInt("FreeMode") == 1)  && isCamera)
		{
			vehicleCamera=Camera.main.GetComponent<VehicleCamera>(); 
			
			// In view 1 the dashboard object and the reverse-camera entry are turned off, and the
			// mirror entry is left as it is.
			if(vehicleCamera.Switch==1)
			{
				leftCamOffAtDashboardView.gameObject.SetActive(false);
				
				GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);	
                Debug.Log("IN View 1  ");			
				
			}
			else if(vehicleCamera.Switch==0)
			{
                // In free mode, view 0 only switches the dashboard object back on and touches
                // neither array.
                Debug.Log("inside task  ");
				leftCamOffAtDashboardView.gameObject.SetActive(true);
				Debug.Log("IN View 0  ");
			}
			else if(vehicleCamera.Switch==2)
			{
				// Views 2 and 3 do the same thing here: the dashboard object goes on, and the
				// mirror and reverse-camera entries go off.
				leftCamOffAtDashboardView.gameObject.SetActive(true);
				
				GameObject.Find("_Manager").GetComponentInParent<UIManager>().backViewMirrors[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);	
				GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);
                Debug.Log("IN View 2  ");	
			}
			else if(vehicleCamera.Switch==3)
			{				
				leftCamOffAtDashboardView.gameObject.SetActive(true);
				
				GameObject.Find("_Manager").GetComponentInParent<UIManager>().backViewMirrors[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);	
				GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("FreeModeCarID")-1].SetActive(false);			
                Debug.Log("IN View 3  ");
			}
			
		}
        // Career branch. It runs only if an object tagged Task exists, and it indexes with CarID,
        // which CarSelection.OnSelect stores, not with FreeModeCarID.
        if ((PlayerPrefs.GetInt("FreeMode") == 0)  && (GameObject.FindWithTag("Task")) && isCamera)
        {
            vehicleCamera = Camera.main.GetComponent<VehicleCamera>();

            Debug.Log("inside task  ");
            if (vehicleCamera.Switch == 1)
            {
                // Every view in this branch first aims this transform at the task object, so the
                // arrow keeps tracking it whatever the camera view.
                objectToLookAt = GameObject.FindWithTag("Task").transform;
                transform.LookAt(objectToLookAt);
                leftCamOffAtDashboardView.gameObject.SetActive(false);
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                Debug.Log("IN View 1  ");
            }
            else if (vehicleCamera.Switch == 0)
            {
                Debug.Log("inside task  ");
                objectToLookAt = GameObject.FindWithTag("Task").transform;
                transform.LookAt(objectToLookAt);
                leftCamOffAtDashboardView.gameObject.SetActive(true);
                // Unlike the free-mode branch, view 0 here also hides the mirror entry for the
                // car.
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().backViewMirrors[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                Debug.Log("IN View 0  ");
            }
            else if (vehicleCamera.Switch == 2)
            {
                objectToLookAt = GameObject.FindWithTag("Task").transform;
                transform.LookAt(objectToLookAt);
                leftCamOffAtDashboardView.gameObject.SetActive(true);
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().backViewMirrors[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                Debug.Log("IN View 2  ");
            }
            else if (vehicleCamera.Switch == 3)
            {
                objectToLookAt = GameObject.FindWithTag("Task").transform;
                transform.LookAt(objectToLookAt);
                leftCamOffAtDashboardView.gameObject.SetActive(true);
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().backViewMirrors[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                GameObject.Find("_Manager").GetComponentInParent<UIManager>().SwitchCameraForReverse[PlayerPrefs.GetInt("CarID") - 1].SetActive(false);
                Debug.Log("IN View 3  ");
            }

        }

			
}
}
