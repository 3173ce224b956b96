/// <summary>
/// Plant kinds, numbered 0 to 6, from sunflower to pepper.
/// </summary>
public enum PLANT
{
    SUNFLOWER = 0,
    TOMATO,
    PUMPKIN,
    PEAS,
    CUCUMBER,
    CORN,
    PEPPER
}
