// Stand-in for AMAlerts, the game's native alert dialog: the alert is printed with Debug.Log and waits until the host (or a test) presses a button with Press.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AMAlerts
{
    private static List<Action<int>> _pending = new List<Action<int>>();

    // the number of alerts waiting for a button (read by tests)
    public static int pendingCount
    {
        get { return _pending.Count; }
    }

    // returns whether the alert is shown (the callers only log it)
    public static bool Show(string title, string message, string[] buttons, Action<int> callback)
    {
        string text = "AMAlerts: " + title + " / " + message;
        for (int i = 0; i < buttons.Length; i++) text += " [" + i + ": " + buttons[i] + "]";
        Debug.Log(text);
        _pending.Add(callback);
        return true;
    }

    // presses button index of the topmost alert
    public static void Press(int index)
    {
        if (_pending.Count == 0)
        {
            Debug.Log("AMAlerts.Press " + index + ": no alert shown");
            return;
        }
        Action<int> callback = _pending[_pending.Count - 1];
        _pending.RemoveAt(_pending.Count - 1);
        if (callback != null) callback(index);
    }
}
