/// <summary>
/// Rocket phases: NO (-1), then STAY (0), then FLY (1).
/// </summary>
public enum ROCKET_PHASE
{
    NO = -1,
    STAY,
    FLY
}
