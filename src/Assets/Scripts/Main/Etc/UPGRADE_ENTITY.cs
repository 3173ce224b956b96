/// <summary>
/// Upgradable things from SUNFLOWER 0; ALL equals 8, the number before it.
/// </summary>
public enum UPGRADE_ENTITY
{
    SUNFLOWER = 0,
    TOMATO,
    CORN,
    PEAS,
    CUCUMBER,
    PUMPKIN,
    PEPPER,
    FERTILIZER,
    ALL
}
