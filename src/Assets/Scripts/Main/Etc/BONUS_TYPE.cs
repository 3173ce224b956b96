/// <summary>
/// AEROBOMB is -1, outside the range RELOAD to EARTHQUAKE (0 to 7); TOTAL (8) excludes it.
/// </summary>
public enum BONUS_TYPE
{
    AEROBOMB = -1,
    RELOAD = 0,
    HEALTH,
    FROZE,
    SLOW,
    COIN_SILVER,
    COIN_GOLD,
    POISON,
    EARTHQUAKE,

    TOTAL
}
