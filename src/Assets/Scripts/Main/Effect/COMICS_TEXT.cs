/// <summary>
/// KABOOM through ATTACK number 0 to 13; UNKNOWN is -1, and ALL (14) counts them.
/// </summary>
public enum COMICS_TEXT
{
    UNKNOWN = -1,
    KABOOM,
    GODLIKE,
    SMASHED,
    CLINK,
    POW,
    FLASH,
    FREEZE,
    STUN,
    POISON,
    SEEDS,
    ROCKS,
    COINS_SILVER,
    COINS_GOLD,
    ATTACK,

    ALL
}
