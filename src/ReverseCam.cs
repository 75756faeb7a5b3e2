/*
 * One-way switch from the outside camera to the reverse cameras: when camOutside is active, it
 * turns on each reverseCam entry and then turns camOutside off.
 */
using UnityEngine;

public class ReverseCam : MonoBehaviour
{
    public GameObject camOutside;
    public GameObject[] reverseCam;

    public void SwiutchCamera()
    {
        // With camOutside already inactive, the call does nothing.
        if (camOutside.activeSelf)
        {
            Debug.Log("Front Camera ON");
        
                for (int i = 0; i < reverseCam.Length; i++)
                {
                    reverseCam[i].SetActive(true);
                }
            camOutside.SetActive(false);
        }
    }
}
