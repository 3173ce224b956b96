/// <summary>
/// Three values, numbered 0 to 2 from INSTANT.
/// </summary>
public enum ACHIEVEMENT_TYPE
{
    INSTANT = 0,
    LEVEL,
    GAME
}
