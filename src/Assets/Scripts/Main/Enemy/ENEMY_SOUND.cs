/// <summary>
/// DEATH is pinned to zero, so members after it number upward from there.
/// </summary>
public enum ENEMY_SOUND
{
    DEATH = 0,
    ATTACK
}
