// Stand-in for Prime31's Etcetera Android event manager: the host (or a test) answers the text prompt by calling promptFinishedWithText or promptCancelled.
using System;

public static class EtceteraAndroidManager
{
    public static event Action<string> promptFinishedWithTextEvent;
    public static event Action promptCancelledEvent;

    public static void promptFinishedWithText(string text)
    {
        if (promptFinishedWithTextEvent != null) promptFinishedWithTextEvent(text);
    }

    public static void promptCancelled()
    {
        if (promptCancelledEvent != null) promptCancelledEvent();
    }
}
