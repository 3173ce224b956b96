/// <summary>
/// Captain animation states, numbered 0 to 5 from IDLE.
/// </summary>
public enum CaptainAnims
{
    IDLE = 0,
    WOUND,
    IDLE2,
    IDLE3,
    DEATH,
    RETIRE
}
