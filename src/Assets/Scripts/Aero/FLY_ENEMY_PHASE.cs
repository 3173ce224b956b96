/// <summary>
/// Phases of a flying enemy: MOVE (0), then ATTACK (1).
/// </summary>
public enum FLY_ENEMY_PHASE
{
    MOVE = 0,
    ATTACK
}
