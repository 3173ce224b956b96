/// <summary>
/// Pilot phases; NO is -1, so MOVE is 0 and DEATH_LOOP 4.
/// </summary>
public enum PILOT_PHASE
{
    NO = -1,
    MOVE,
    DESCENT,
    ESCAPE,
    DEATH_START,
    DEATH_LOOP
}
