/*
 * Chooses the game language from the system language on first access and caches it in a static
 * field. Ukrainian and Belarusian map to RUSSIAN, Chinese to CHINESE_2, and unlisted languages to
 * ENGLISH.
 */
using UnityEngine;

public class Localization_APvDZ
{
    private static LANGUAGE _language = LANGUAGE.UNKNOWN;

    public static LANGUAGE language
    {
        get
        {
            // UNKNOWN marks the not-yet-resolved state; after the first read the value never
            // changes and the log line prints only once.
            if (_language == LANGUAGE.UNKNOWN)
            {
                _language = LANGUAGE.ENGLISH;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.German: _language = LANGUAGE.GERMAN; break;
                    case SystemLanguage.French: _language = LANGUAGE.FRENCH; break;
                    case SystemLanguage.Spanish: _language = LANGUAGE.SPANISH; break;
                    case SystemLanguage.Italian: _language = LANGUAGE.ITALIAN; break;
                    case SystemLanguage.Russian: _language = LANGUAGE.RUSSIAN; break;
                    case SystemLanguage.Ukrainian: _language = LANGUAGE.RUSSIAN; break;
                    case SystemLanguage.Belarusian: _language = LANGUAGE.RUSSIAN; break;
                    case SystemLanguage.Chinese: _language = LANGUAGE.CHINESE_2; break;
                    case SystemLanguage.Korean: _language = LANGUAGE.KOREAN; break;
                    case SystemLanguage.Japanese: _language = LANGUAGE.JAPANESE; break;
                }
                Debug.Log(Application.systemLanguage + " > " + _language);
            }
            return _language;
        }
    }
}
