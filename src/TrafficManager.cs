/*
 * Animates a set of traffic vehicles: after a 4-second delay it enables hoMove on selected
 * children, and it spins every object tagged "Wheel" every frame.
 */
using UnityEngine;
using System.Collections;

public class TrafficManager : MonoBehaviour
{

    GameObject[] wheels;
    // Use this for initialization
    void Start()
    {
        // Looked up once, so wheels spawned later do not spin.
        wheels = GameObject.FindGameObjectsWithTag("Wheel");
        for (int i = 0; i < transform.childCount; i++)
        {
            // Children 0, 2, 4, 6 and 8 are skipped; with 12 children, 1, 3, 5, 7, 9, 10 and 11
            // start moving.
            if (i == 0 || i == 2 || i == 4 || i == 6 || i == 8)
            {
                continue;
            }
            StartCoroutine(StartVehicle(i, 4f));
        }
    }

    IEnumerator StartVehicle(int vehicleID, float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetChild(vehicleID).GetComponent<hoMove>().enabled = true;
    }


    // Update is called once per frame
    void Update()
    {
        foreach (GameObject wheel in wheels)
        {
            // 360 degrees per second around local X, independent of frame rate.
            wheel.transform.Rotate(new Vector3(360 * Time.deltaTime, 0, 0));
        }

    }

}
