/// <summary>
/// Frog phases; NO is -1, then JUMP_START 0 through VICTORY 11.
/// </summary>
public enum FROG_PHASE
{
    NO = -1,
    JUMP_START,
    IDLE_1,
    IDLE_2,
    IDLE_3,
    SPECIAL_START,
    SPECIAL_LOOP,
    SPECIAL_END,
    CHEW_LOOP,
    SPIT_START,
    SPIT_END,
    JUMP_END,
    VICTORY
}
