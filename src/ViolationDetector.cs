/*
 * Detects a player driving through this trigger in the same direction as its forward axis. In free
 * mode this shows a signal-violation message for three seconds. Otherwise it sets the static
 * isViolationTrue flag, stores the reason under "GameOver" and loads the GameOver scene.
 */
using UnityEngine;
using System.Collections;

public class ViolationDetector : MonoBehaviour
{
    float direction;
    

    /// <summary>
    /// The flag is static, so it is shared by every detector. Start resets it whenever a detector
    /// is created.
    /// </summary>
    public static bool isViolationTrue = false;

    void Start()
    {

        isViolationTrue = false;
        direction = 0;
    }
    IEnumerator waitAndSetActiveFalse(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GameObject.Find("_Manager").GetComponentInParent<UIManager>().TrafficSignalViolation.gameObject.SetActive(false);

        Debug.Log("I am in coroutine");
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The dot product of the two forward vectors is 1 when facing the same way, 0 when
            // perpendicular and -1 when opposite. Only a positive value counts as a violation, so
            // traffic entering the other way is ignored.
            direction = Vector3.Dot(other.gameObject.transform.TransformDirection(Vector3.forward), transform.TransformDirection(Vector3.forward));
            if (direction > 0)
            {
                if (PlayerPrefs.GetInt("FreeMode") == 1)
                {
                    Debug.Log("SIGNAL VIOLATION OCCUR");
                    GameObject.Find("_Manager").GetComponentInParent<UIManager>().TrafficSignalViolation.gameObject.SetActive(true);
                    // A three-second coroutine hides the message again; each new violation starts
                    // its own timer.
                    StartCoroutine(waitAndSetActiveFalse(3));
                }
           
                if (PlayerPrefs.GetInt("FreeMode") == 0)
                {
                    isViolationTrue = true;
                    if (isViolationTrue)
                    {
                        PlayerPrefs.SetString("GameOver", "TrafficSignalViolation");
                        Application.LoadLevel("GameOver");
                    }
                }
            }

        }

    }

}
