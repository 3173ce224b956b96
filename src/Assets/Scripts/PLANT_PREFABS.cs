/// <summary>
/// Numbers follow declaration order, so inserting a member renumbers all later ones.
/// </summary>
public enum PLANT_PREFABS
{
    SUNFLOWER = 0,
    TOMATO,
    PUMPKIN,
    PEAS,
    CUCUMBER,
    CORN,
    PEPPER,
    EGGPLANT,
    PEASTN
}
