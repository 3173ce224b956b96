/// <summary>
/// Plate phases: NO is -1, so THROW is 0 and STAY is 1.
/// </summary>
public enum PLATE_PHASE
{
    NO = -1,
    THROW,
    STAY
}
