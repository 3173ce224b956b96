/// <summary>
/// Dracula phases; NO is -1, so IDLE is 0 and ALL 8.
/// </summary>
public enum DRACULA_PHASE
{
    NO = -1,
    IDLE,
    IDLE_1,
    IDLE_2,
    IDLE_3,
    IDLE_4,
    DEATH,
    DEATH_END,
    RETIRE,
    ALL
}
