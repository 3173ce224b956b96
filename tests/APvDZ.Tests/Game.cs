using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Starts the game as the example does: the same scene builders, a fresh engine and store for each test.
public static class Game
{
    // prefs: what the player's store holds before the game starts (PlayerPrefs are cleared by the reset)
    public static void Boot(SystemLanguage language = SystemLanguage.English, Action prefs = null)
    {
        // the previous game ends as a closed app would: its scripts unsubscribe from the game's static events
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
            if (g && g.transform.parent == null) UnityEngine.Object.DestroyImmediate(g);
        // and so do those of a game that a test ended without closing it (Host.Reset)
        IF_Interface.Click = null;
        Host.Reset();
        Host.SetScreen(1280, 800);
        // The language is set before the cached one is cleared below and before the boot scene
        // loads, so the game's first read sees it.
        Host.language = language;
        // the game reads the system language once
        typeof(Localization_APvDZ).GetField("_language", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, LANGUAGE.UNKNOWN);
        // The prefs run after Host.Reset has cleared the store and before the boot scene loads, so
        // the game finds them on its first read.
        if (prefs != null) prefs();
        Scenes.Register();
        Host.LoadScene("00_boot");
        Host.Frames(5);
    }

    // taps the middle of the button on screen with this action (and value), as a player would; fails when no such button is shown
    public static ShowScreen.Button Tap(IF_ACTION action, int? value = null)
    {
        // A null value matches a button of any value; when several match, the first listed is
        // tapped.
        ShowScreen.Button b = ShowScreen.Buttons().FirstOrDefault(x => x.action == action.ToString() && (value == null || x.value == value));
        Assert.True(b != null, "no button " + action + " " + value + " on screen:\n" + ShowScreen.Show());
        Host.Tap(b.rect.center.x, b.rect.center.y);
        Host.Frames(3);
        return b;
    }
}
