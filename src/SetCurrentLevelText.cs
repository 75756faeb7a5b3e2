/*
 * Shows the active scene's build index plus one, so index 0 reads as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SetCurrentLevelText : MonoBehaviour
    {
    // Use this for initialization
    void Start()
    {
           GetComponent<Text>().text = (SceneManager.GetActiveScene().buildIndex+1).ToString();
    }
    }
