/// <summary>
/// Captain sound kinds: WOUND 0, SIGH 1, ATTACK 2.
/// </summary>
public enum CaptainSounds
{
    WOUND = 0,
    SIGH,
    ATTACK
}
