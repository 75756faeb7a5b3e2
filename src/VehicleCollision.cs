/*
 * Sorts the vehicle's trigger contacts and collisions into checkpoints and penalties. Triggers
 * clear parking-path markers, and in free mode a traffic-car contact shows UIManager's collision
 * popup for 2 seconds. Solid collisions are passed to GamePlay.collisionOccured, with road and
 * sidewalk contacts ignored. A 0.5-second start delay and a 2-second cooldown limit how often a
 * collision is reported.
 */
using UnityEngine;
using System.Collections;

public class VehicleCollision : MonoBehaviour {
	public GamePlay gamePlay;
	private bool collisionDetectionStart;
	private bool collisionOccured;
	private static int levelNumber;
	
	// Use this for initialization
	void Start () {
		// Contacts in the first half second are ignored, presumably to skip those made while the
		// vehicle settles at spawn.
		collisionDetectionStart = false;
		Invoke("enableCollisionDetection",0.5f);
	}
	
	void enableCollisionDetection(){
		collisionDetectionStart = true;
	}
	
	IEnumerator waitAndSetActiveFalse(float waitTime){
		
		yield return new WaitForSeconds(waitTime);
		// The UIManager is found through the object named "_Manager". That object must exist when
		// the popup is hidden.
		GameObject.Find("_Manager").GetComponentInParent<UIManager>().CollideWithObject.gameObject.SetActive(false);
		
	}
	void OnTriggerEnter(Collider collider){
		// Colliders named 1st, 2nd, 3rd or 4th are skipped entirely.
		if (collider.name != "1st" && collider.name != "2nd" && collider.name != "3rd" && collider.name != "4th") {
			Debug.Log ("CheckPoint");
			
			// Entering a parking-path trigger hides its parent, removing that marker.
			if(collider.transform.name.Contains("ParkingPath")){
				collider.transform.parent.gameObject.SetActive (false);
			}

			// Contains matches any tag that includes "TrafficCar" as a substring.
			if(collider.transform.tag.Contains ("TrafficCar"))
			{
				Debug.Log("TrafficCar");
				
				if(PlayerPrefs.GetInt ("FreeMode")==1){
					Debug.Log("FreeMode in vehicle collision occured with Traffic Car");
					GameObject.Find("_Manager").GetComponentInParent<UIManager>().CollideWithObject.gameObject.SetActive(true);
					StartCoroutine(waitAndSetActiveFalse(2f));
				}
				else
				{
					Debug.Log("Collider collide with ...");
				}
			}


			if (collider.gameObject.tag == "signal" || collider.gameObject.tag == "signal2") {
				Debug.Log ("Red Signal");
				
				collider.gameObject.SetActive (true);
				
				collider.transform.parent.gameObject.SetActive (true);
			}

			if(collider.gameObject.tag=="shiftControl"){
				
				Debug.Log("collider name "+collider.gameObject.tag);
				StartCoroutine(waitAndShiftControl(3f));

			}

		}
	}

	/// <summary>
	/// Waits the given time without doing anything else.
	/// </summary>
	IEnumerator waitAndShiftControl(float waitTime){
		
		yield return new WaitForSeconds(waitTime);
	}
	
	void OnCollisionEnter(Collision collision) {
		if (!collisionDetectionStart) {
			return;
		}
		
		// Debounce: after one report, further collisions are ignored until collisionCoolDown
		// clears the flag 2 seconds later.
		if (collisionOccured) {
			return;
		}
		
		// Driving surfaces never count as collisions.
		if (collision.gameObject.tag.Equals ("Road") || collision.gameObject.tag.Equals ("SideWalk")) {
			return;
		}
		collisionOccured = true;
		Invoke("collisionCoolDown",2f);
		gamePlay.collisionOccured();
	}
	
	void collisionCoolDown(){
		collisionOccured = false;
		
	}
}
