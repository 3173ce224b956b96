/// <summary>
/// Plant kinds indexing Prefabs.plantPrefabs; NONE, 7, marks an empty slot.
/// </summary>
public enum PLANT_TYPE
{
    MELON = 0,
    TOMATO,
    PUMPKIN,
    PEAS,
    CUCUMBER,
    CORN,
    PEPPER,
    NONE
}
