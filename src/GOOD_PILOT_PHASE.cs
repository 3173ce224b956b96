/// <summary>
/// Pilot phases: NO is -1, then MOVE 0, ATTACK 1, ESCAPE 2.
/// </summary>
public enum GOOD_PILOT_PHASE
{
    NO = -1,
    MOVE,
    ATTACK,
    ESCAPE
}
