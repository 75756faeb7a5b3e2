/*
 * Trigger zone at a traffic signal that shows the sign matching the lit lamp while the player is
 * inside and heading the same way as the trigger. The FreeMode 1 and FreeMode 0 branches run
 * identical code, so values other than 0 and 1 leave the signs untouched. Leaving the zone clears
 * all three signs.
 */
using UnityEngine;

public class SignalDetector : MonoBehaviour
{
    public GameObject red;
    public GameObject yellow;
    public GameObject green;
    public GameObject redSign;
    public GameObject yellowSign;
    public GameObject greenSign;

    /// <summary>
    /// Holds only the latest dot product; nothing else reads it.
    /// </summary>
    private float direction;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs every physics step while a collider stays in the trigger, so the sign follows lamp
    /// changes in real time.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            if (other.tag == "Player")
            {
                // Dot of the two forward axes: player facing (0,0,1) against a trigger facing
                // (0,0,1) gives 1, so signs show; facing (0,0,-1) gives -1 and side-on gives 0,
                // and neither shows anything.
                direction = Vector3.Dot(other.gameObject.transform.TransformDirection(Vector3.forward), transform.TransformDirection(Vector3.forward));
                if (direction > 0)
                {
                    // The checks run in order, so if several lamps are active at once the last
                    // active one (green over yellow over red) decides the sign.
                    if (red.activeSelf)
                    {
                        redSign.SetActive(true);
                        yellowSign.SetActive(false);
                        greenSign.SetActive(false);
                    }
                    if (yellow.activeSelf)
                    {
                        redSign.SetActive(false);
                        yellowSign.SetActive(true);
                        greenSign.SetActive(false);
                    }
                    if (green.activeSelf)
                    {
                        redSign.SetActive(false);
                        yellowSign.SetActive(false);
                        greenSign.SetActive(true);
                    }

                }

            }
        }

        if (PlayerPrefs.GetInt("FreeMode") == 0)
        {
            if (other.tag == "Player")
            {
                direction = Vector3.Dot(other.gameObject.transform.TransformDirection(Vector3.forward), transform.TransformDirection(Vector3.forward));
                if (direction > 0)
                {
                    if (red.activeSelf)
                    {
                        redSign.SetActive(true);
                        yellowSign.SetActive(false);
                        greenSign.SetActive(false);
                    }
                    if (yellow.activeSelf)
                    {
                        redSign.SetActive(false);
                        yellowSign.SetActive(true);
                        greenSign.SetActive(false);
                    }
                    if (green.activeSelf)
                    {
                        redSign.SetActive(false);
                        yellowSign.SetActive(false);
                        greenSign.SetActive(true);
                    }

                }

            }
        }
    }
    /// <summary>
    /// Clears signs when the player leaves, with no direction check.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            if (other.tag == "Player")
            {
                redSign.SetActive(false);
                yellowSign.SetActive(false);
                greenSign.SetActive(false);
            }
        }

        if (PlayerPrefs.GetInt("FreeMode") == 0)
        {
            if (other.tag == "Player")
            {
                redSign.SetActive(false);
                yellowSign.SetActive(false);
                greenSign.SetActive(false);
            }
        }
    }
}
