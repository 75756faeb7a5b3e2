/*
 * Float countdown for career levels: Start picks a limit in seconds from LevelID, and Update
 * subtracts frame time and formats the remainder as "mm:ss". At the end it stores "Time'sUp" under
 * GameOver and loads the GameOver scene. Free mode starts at 0 and never leaves the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerPerLevel : MonoBehaviour {
	
	private float TimerForMinutes;
	private float TimerForSeconds;
	private float time;
	public Text TimerMinutesText;
	private int LevelID;
	
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            time = 0;
        }
        else
        {
            LevelID = PlayerPrefs.GetInt("LevelID");
            // A LevelID outside 1–10 leaves time at 0, so the first Update calls GameOver.
            if (LevelID == 1)
                time = 200;
            if (LevelID == 2)
                time = 300;
            if (LevelID == 3)
                time = 400;
            if (LevelID == 4)
                time = 550;
            if (LevelID == 5)
                time = 650;
            if (LevelID == 6)
                time = 720;
            if (LevelID == 7)
                time = 740;
            if (LevelID == 8)
                time = 770;
            if (LevelID == 9)
                time = 800;
            if (LevelID == 10)
                time = 850;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        // 0.4 and 0.5 overlap, so every value falls into one branch: counting continues while
        // above 0.4, and GameOver runs once it drops to 0.4 or below.
        if (time > 0.4f)
        {
            time -= Time.deltaTime;
            // Example: 200 s gives 3 and 20, shown as "03:20".
            TimerForMinutes = Mathf.Floor(time / 60);
            TimerForSeconds = Mathf.Floor(time % 60);
            TimerMinutesText.text = (TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00"));

        }
        else if (time < 0.5)
        {
            GameOver();
        }
	}

	public void GameOver()
	{
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            // In free mode GameOver runs each frame and only keeps time at 0.
            time = 0;
        }
        else
        {
            PlayerPrefs.SetString("GameOver", "Time'sUp");
            Application.LoadLevel("GameOver");
        }
	}


	
}
