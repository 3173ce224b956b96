/// <summary>
/// A single named location, DEMO, fixed at -31.
/// </summary>
public enum LOCATIONS
{
    DEMO = -31
}
