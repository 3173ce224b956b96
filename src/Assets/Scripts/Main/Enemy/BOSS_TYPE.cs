/// <summary>
/// NONE is 0, the default of an unset field; the other values run from 1 to 14.
/// </summary>
public enum BOSS_TYPE
{
    NONE = 0,
    DEFAULT,
    TOMATO,
    CORN,
    EGGPLANT,
    ZOMBOPOLEON,
    DYSON,
    KING,
    PUMPKIN,
    CUCUMBER,
    PEPPER,
    PEAS,
    FROGGY,
    DRACULA,
    SECRET
}
