// Stand-in for the Vungle Android plugin's event manager: only the "ad unavailable" event is ever raised.
using System;

public static class VungleAndroidManager
{
    public static event Action onVungleAdEndEvent;
    public static event Action<string> onVungleAdUnavailableEvent;

    internal static void RaiseAdUnavailable(string reason)
    {
        if (onVungleAdUnavailableEvent != null) onVungleAdUnavailableEvent(reason);
    }
}
