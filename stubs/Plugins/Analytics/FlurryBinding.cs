// Stand-in for Prime31's Flurry Analytics plugin: events are recorded with Debug.Log, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryBinding
{
    /// <summary>
    /// Only writes to the log; the real binding starts a Flurry session.
    /// </summary>
    public static void StartSession(string apiKey)
    {
        Debug.Log("Flurry StartSession " + apiKey);
    }

    public static void EndSession()
    {
        Debug.Log("Flurry EndSession");
    }

    public static void LogEvent(string eventName)
    {
        Debug.Log("Flurry " + eventName);
    }

    public static void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        string text = "Flurry " + eventName;
        foreach (KeyValuePair<string, string> pair in parameters) text += " " + pair.Key + "=" + pair.Value;
        Debug.Log(text);
    }
}
