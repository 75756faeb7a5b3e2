/*
 * Works out which way the vehicle turns from the numbered trigger cubes it passes through, and
 * treats a turn that does not match the current indicator as a violation. The first two cubes
 * tagged "1" to "4" are recorded in order. Each trigger entry compares the resulting direction
 * with UIManager.turn. In free mode a violation shows a warning for two seconds; otherwise it ends
 * the level. The pair is cleared on exit once both slots are filled.
 */
using UnityEngine;
using System.Collections;

public class VehicleIndicator : MonoBehaviour {

    static int levelNumber;
    /// <summary>
    /// Holds the first and second cube tags entered; 0 means the slot is still empty.
    /// </summary>
    int[] cubeIds = { 0, 0 };

    void OnTriggerEnter(Collider collider)
    {
        // Colliders whose parent's tag contains "Task" are ignored on entry, and on exit as well.
        if (!collider.transform.parent.tag.Contains("Task"))
        {
            if (cubeIds[0] == 0)
            {
                if (collider.tag == "1" || collider.tag == "2" || collider.tag == "3" || collider.tag == "4")
                {
                    cubeIds[0] = int.Parse(collider.tag);
                }
            }
            else if (cubeIds[1] == 0)
            {
                if (collider.tag == "1" || collider.tag == "2" || collider.tag == "3" || collider.tag == "4")
                {
                    cubeIds[1] = int.Parse(collider.tag);

                }
            }
            // With only one cube recorded, for example {1,0}, Turn returns "Straight", so no check
            // is made until a second cube completes the pair.
            if (!UIManager.turn.Contains(Turn()) && !Turn().Contains("Straight"))
            {
                if(PlayerPrefs.GetInt("FreeMode") == 1)
                {
                    Debug.Log("Violation1 is occured");
                    GameObject.Find("_Manager").GetComponentInParent<UIManager>().TurnWithouIndicator.gameObject.SetActive(true);
                    StartCoroutine(waitAndSetActiveFalse(2));
                }
                // When "FreeMode" is 0, the violation reason is stored under "GameOver" and the
                // GameOver scene reads it.
                if (PlayerPrefs.GetInt("FreeMode") == 0)
                {
                    Debug.Log("Violation happenedNew");
                    PlayerPrefs.SetString("GameOver", "Violation1");
                    Application.LoadLevel("GameOver");
                }
            }
        }
    }

	IEnumerator waitAndSetActiveFalse(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		GameObject.Find("_Manager").GetComponentInParent<UIManager>().TurnWithouIndicator.gameObject.SetActive(false);
	}

    void OnTriggerExit(Collider collider)
    {
        if (!collider.transform.parent.tag.Contains("Task"))
        {
            // Clears the pair only when both slots are filled, so leaving the first cube keeps it
            // recorded.
            if (cubeIds[0] != 0 && cubeIds[1] != 0)
            {
                cubeIds[0] = 0;
                cubeIds[1] = 0;
            }
        }
    }

    /// <summary>
    /// Maps the ordered cube pair to a direction. For example, {1,3} or {4,1} give "Right" and
    /// {3,1} or {1,4} give "Left". Any other pair, including ones with an empty slot, gives
    /// "Straight".
    /// </summary>
    string Turn()
    {
        if ((cubeIds[0] == 1 && cubeIds[1] == 3) || (cubeIds[0] == 2 && cubeIds[1] == 4) ||
            (cubeIds[0] == 3 && cubeIds[1] == 2) || (cubeIds[0] == 4 && cubeIds[1] == 1))
        {
            return "Right";

        }
        else if ((cubeIds[0] == 3 && cubeIds[1] == 1) || (cubeIds[0] == 4 && cubeIds[1] == 2) ||
            (cubeIds[0] == 2 && cubeIds[1] == 3) || (cubeIds[0] == 1 && cubeIds[1] == 4))
        {
            return "Left";
        }
        return "Straight";      
    }   
}
