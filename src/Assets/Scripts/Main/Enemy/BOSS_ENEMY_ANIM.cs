/// <summary>
/// IDLE through RETIRE number 0 to 5; NO is -1, and ALL (6) counts them.
/// </summary>
public enum BOSS_ENEMY_ANIM
{
	NO = -1,
    IDLE,
    DAMAGE,
    PILOT,
    SPECIAL,
    DEATH,
    RETIRE,

    ALL
}
