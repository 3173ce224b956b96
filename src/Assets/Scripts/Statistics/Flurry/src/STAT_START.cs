/// <summary>
/// Start stat kinds; UNDEFINED -1, then SHOP 0 through NOT_ENOUGTH 4.
/// </summary>
public enum STAT_START
{
    UNDEFINED = -1,
    SHOP,
    SHOP_1_2,
    SHOP_3,
    MORE_CHARGES,
    NOT_ENOUGTH
}
