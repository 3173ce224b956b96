public enum BOMBER_PHASE
{
    NO = -1,
    MOVE,
    DESCENT,
    DEATH_START,
    DEATH_LOOP,
    ESCAPE
}
