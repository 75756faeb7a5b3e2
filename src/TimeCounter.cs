/*
 * Countdown driven by text: Start fills timeText with the level's "m:ss" limit in career mode and
 * splits it into minute and second strings. After startTimer, Counter runs each second, decrements
 * the strings through MinutesSeconds and rewrites the text, then cancels itself at zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

    public Text timeText;

    private string minutesString;
    private string secondsString;
    // Use this for initialization
    void Start()
    {
       
        // In free mode timeText keeps whatever the scene set.
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
        }
        else
        {
            SetLevelTime(PlayerPrefs.GetInt("LevelID"));
        }
		// timeText must hold a ':'; otherwise words[1] is out of range.
		char[] splitter = {':'}; // this is your delimiter character
		string[] words = timeText.text.Split(splitter); // this will store words separated by ':' character
		minutesString = words[0];
		secondsString = words[1];
    }

    void Counter()
    {
        // Reaching "0:00" parses as 0 and 0, which stops the repeat.
        bool timeIsUp = timeText.text.Contains("00:00") || (int.Parse(minutesString) == 0 && int.Parse(secondsString) == 0);
        if (!timeIsUp)
        {
            MinutesSeconds(minutesString,secondsString);     
        }
        else
        {
            CancelInvoke("Counter");
        }


    }

    void MinutesSeconds(string minutes,string seconds)
    {
        // Zero seconds roll over: "5:00" becomes minutes "4" and seconds "59".
        if (seconds.Contains("00"))
        {
            seconds = "59";
            minutes = (int.Parse(minutes) - 1).ToString();
            minutesString = minutes;
            secondsString = seconds;
        }
        else
        {
            // Trace: "5:10" gives 9, then the padding below makes "09"; "5:01" gives "00", and the
            // next tick rolls to "4:59".
            secondsString = (int.Parse( seconds) - 1).ToString();

        }
        // Pads single digits so the "00" check above matches.
        if (secondsString.Length == 1)
        {
            secondsString = "0" + secondsString;

        }
        timeText.text = minutesString + ":" + secondsString;

        
    }

    void SetLevelTimeForFreeMode(int level)
    {
        switch (level)
        {
            case 1:
                timeText.text =  "60:30";               
                break;
        }       
        timeText.text = "9:59";
    }
    /// <summary>
    /// Any LevelID outside 1–10 leaves the text unchanged.
    /// </summary>
    void SetLevelTime(int levelID)
    {
        switch(levelID)
        {
            case 1:
                timeText.text = "5:30";
                break;
            case 2:
                timeText.text = "7:30";
                break;
            case 3:
                timeText.text = "8:20";
                break;
            case 4:
                timeText.text = "9:30";
                break;
            case 5:
                timeText.text = "11:10";
                break;
            case 6:
                timeText.text = "11:30";
                break;
            case 7:
                timeText.text = "12:10";
                break;
            case 8:
                timeText.text = "13:30";
                break;
            case 9:
                timeText.text = "14:30";
                break;
            case 10:
                timeText.text = "15:30";
                break;
                    
        }
    }

    public void startTimer()
    {
        if (!timeText.text.Contains("0:00"))
        {
            // Counter first fires after one second and then once per second until Counter cancels
            // it.
            InvokeRepeating("Counter", 1.0f, 1.0f);
        }
    }
}
