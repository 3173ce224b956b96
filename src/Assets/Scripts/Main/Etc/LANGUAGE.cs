/// <summary>
/// Language indices; EN aliases ENGLISH 0, so CHINESE_2 is 9.
/// </summary>
public enum LANGUAGE
{
    UNKNOWN = -1,
    ENGLISH = 0,
    EN = ENGLISH,
    GERMAN,
    FRENCH,
    SPANISH,
    ITALIAN,
    RUSSIAN,
    CHINESE_HK,
    KOREAN,
    JAPANESE,
    CHINESE_2
}
