/// <summary>
/// King phases; NO is -1, IDLE is 0 and ALL is 14.
/// </summary>
public enum KING_PHASE
{
    NO = -1,
    IDLE,
    CRY,
    JUMP,
    WOUND,
    SPECIAL,
    AIM_START,
    AIM_LOOP,
    ATTACK_START,
    ATTACK_END,
    MISS,
    DEATH_START,
    DEATH_END,
    RETIRE,
    FALL,
    ALL
}
