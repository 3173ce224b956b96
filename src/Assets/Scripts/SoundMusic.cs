/*
 * Keeps the sound and vibration switches as static flags saved in PlayerPrefs, loaded on first use
 * with both defaulting to on.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundMusic : MonoBehaviour {

    private static string KEY_SOUND = "apvdz_sound";
    private static string KEY_VIBRO = "apvdz_vibro";

    private static bool _isOnSound = true;
    private static bool _isOnVibro = true;

    public static event System.Action<bool> onChangeSound;
    public static event System.Action<bool> onChangeVibro;

    public static bool isOnSound
    {
        get
        {
            return _isOnSound;
        }

        set
        {
            // Every assignment saves the value, raises onChangeSound even when unchanged, and
            // mutes or restores all audio through AudioListener.volume.
            PlayerPrefs.SetInt(KEY_SOUND, (_isOnSound = value) ? 1 : 0);
            if (onChangeSound != null) onChangeSound(_isOnSound);

            AudioListener.volume = _isOnSound ? 1 : 0;
        }
    }

    public static bool isOnVibro
    {
        get
        {
            return _isOnVibro;
        }

        set
        {
            PlayerPrefs.SetInt(KEY_VIBRO, (_isOnVibro = value) ? 1 : 0);
            if (onChangeVibro != null) onChangeVibro(_isOnVibro);
        }
    }

    static SoundMusic()
    {
        // Going through the setters applies the loaded sound state to AudioListener.volume at
        // once.
        isOnSound = PlayerPrefs.GetInt(KEY_SOUND, 1) == 1;
        isOnVibro = PlayerPrefs.GetInt(KEY_VIBRO, 1) == 1;
    }

    public static void ToggleSound()
    {
        isOnSound = !isOnSound;
    }

    public static void ToggleVibro()
    {
        isOnVibro = !isOnVibro;
    }
}
