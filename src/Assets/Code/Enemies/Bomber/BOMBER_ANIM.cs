/// <summary>
/// Numbers MOVE through DEATH_LOOP from 0; NO is -1, and ALL (4) equals their count.
/// </summary>
public enum BOMBER_ANIM
{
    NO = -1,
    MOVE,
    ATTACK,
    DEATH_START,
    DEATH_LOOP,

    ALL
}
