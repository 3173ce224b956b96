/// <summary>
/// Coin stat kinds; UNDEFINED -1, then HANDFUL 0 up to COIN_DISCOUNT 11.
/// </summary>
public enum STAT_COIN
{
    UNDEFINED = -1,
    HANDFUL,
    POUCH,
    POT,
    CHEST,
    HEAP,
    DONATE_3,
    DONATE_5,
    UPGRADE,
    SECRET_1,
    SECRET_2,
    SECRET_3,
    COIN_DISCOUNT
}
