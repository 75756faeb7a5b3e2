// Stand-in for the Google Analytics v3 plug-in: it keeps itself across loads and logs and keeps
// each hit in `hits`; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public readonly List<string> hits = new List<string>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Hit(string hit)
    {
        Debug.Log("[GAv3] " + hit);
        hits.Add(hit);
    }

    public void StartSession() { Hit("session start"); }
    public void LogScreen(string title) { Hit("screen " + title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Hit("event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value); }
}
