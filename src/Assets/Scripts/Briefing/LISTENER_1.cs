/// <summary>
/// First listener choices for a briefing, 0 to 2, with NO at -1 for none.
/// </summary>
public enum LISTENER_1
{
    NO = -1,
    PUMPKIN,
    CORN,
    PEPPER
}
