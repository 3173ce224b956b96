/// <summary>
/// Frog sound kinds, numbered from 0: jump, attack, chew, split.
/// </summary>
public enum FROG_SOUND
{
    JUMP = 0,
    ATTACK,
    CHEW,
    SPLIT
}
