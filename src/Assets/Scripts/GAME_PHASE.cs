/// <summary>
/// Round phases from MENU 0 to END_LEVEL 4; GameOver sets END_LEVEL.
/// </summary>
public enum GAME_PHASE
{
    MENU = 0,
    START_LEVEL,
    PLAY,
    PAUSE,
    END_LEVEL
}
