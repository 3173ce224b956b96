// Plays Unity's part (screen, language, scenes, frames, touches and keys read from standard input).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Width and height are read only when at least two arguments are given; with none or one,
        // the screen is 1280 by 800.
        Host.SetScreen(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 800);
        // The third argument is a SystemLanguage name matched case-insensitively; an unknown name
        // throws here, before the command loop and outside its catch.
        if (args.Length > 2) Host.language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[2], true);
        // Here() gives the directory of this source file as recorded at build time, so the prefs
        // file sits beside it whatever the working directory.
        Host.prefsPath = Path.Combine(Here(), "player.prefs");
        Scenes.Register();
        // a scene to start in is loaded once the boot scene has built what it keeps across loads (InputManager and its interface) and opened its menu
        Host.LoadScene("00_boot");
        if (args.Length > 3) { Host.Frames(2); Host.LoadScene(args[3]); }
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                switch (w[0])
                {
                    // Each input command then advances frames, so its effect has played out before
                    // the next line is read.
                    case "tap": Host.Tap(F(w[1]), F(w[2])); Host.Frames(2); break;
                    case "drag": Host.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4]), 10); Host.Frames(10); break;
                    case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Host.Frame(); break;
                    // Takes the first active Selectable whose object has that name; no match makes
                    // First throw InvalidOperationException, reported as a bad command.
                    case "click": Host.Click(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Selectable>().First(b => b.gameObject.name == w[1] && b.gameObject.activeInHierarchy)); Host.Frames(2); break;
                    case "frames": Host.Frames(Math.Max(1, int.Parse(w[1]))); break;
                    case "show": Host.Frame(); Console.WriteLine(ShowScreen.Show()); break;
                    case "alert": AMAlerts.Press(int.Parse(w[1])); Host.Frames(2); break;
                    case "prompt": if (w.Length > 1) EtceteraAndroidManager.promptFinishedWithText(string.Join(" ", w.Skip(1))); else EtceteraAndroidManager.promptCancelled(); Host.Frames(2); break;
                    // Tilts the acceleration for a single frame, then puts back the resting value
                    // (0, 0, -1).
                    case "shake": Input.acceleration = new Vector3(0f, 3f, -1f); Host.Frame(); Input.acceleration = new Vector3(0f, 0f, -1f); Host.Frames(2); break;
                    case "pause": Host.Pause(true); Host.Frame(); break;
                    case "resume": Host.Pause(false); Host.Frame(); break;
                    case "quit": Host.quit = true; break;
                    default: Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | key NAME | click NAME | frames N | alert N | prompt [TEXT] | shake | pause | resume | show | quit"); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException || e is OverflowException)
            {
                // Only these exception types are caught, e.g. a missing word (tap 10) raises
                // IndexOutOfRangeException; any other exception ends the program.
                Console.WriteLine("bad command: " + line);
            }
        }
        Host.Quit();
    }

    /// <summary>
    /// Invariant culture keeps '.' as the decimal point, so 12.5 parses on any system locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static string Here([CallerFilePath] string path = "") => Path.GetDirectoryName(path);
}
