// Stand-in for Prime31's Etcetera Android plugin (local notifications, text prompt): notifications are kept in a list, the prompt is answered by the host through EtceteraAndroidManager.
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
    public class Notification
    {
        public int id;
        public long secondsFromNow;
        public string title;
        public string subtitle;
        public string tickerText;
        public string extraData;
    }

    private static List<Notification> _notifications = new List<Notification>();
    private static int _lastId = 0;

    // the notifications scheduled and not cancelled (read by tests)
    public static List<Notification> pendingNotifications
    {
        get { return new List<Notification>(_notifications); }
    }

    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
    {
        Notification notification = new Notification();
        notification.id = ++_lastId;
        notification.secondsFromNow = secondsFromNow;
        notification.title = title;
        notification.subtitle = subtitle;
        notification.tickerText = tickerText;
        notification.extraData = extraData;
        _notifications.Add(notification);
        Debug.Log("EtceteraAndroid.scheduleNotification " + notification.id + " in " + secondsFromNow + "s: " + title + " / " + subtitle);
        return notification.id;
    }

    public static void cancelNotification(int id)
    {
        _notifications.RemoveAll(notification => notification.id == id);
    }

    public static void cancelAllNotifications()
    {
        _notifications.Clear();
    }

    // the host answers through EtceteraAndroidManager.promptFinishedWithText / promptCancelled
    public static void showAlertPrompt(string title, string message, string placeHolder, string text, string positiveButton, string negativeButton)
    {
        Debug.Log("EtceteraAndroid prompt: " + title + " / " + message + " [" + placeHolder + "] " + positiveButton + " | " + negativeButton);
    }
}
