/// <summary>
/// Lecturer choices for a briefing, numbered from 0, with NO at -1 for none.
/// </summary>
public enum LECTURER
{
    NO = -1,
    SUNLOWER,
    CARROT,
    EGGPLANT,
    PEAS,
    PEPPER,
    FROG
}
