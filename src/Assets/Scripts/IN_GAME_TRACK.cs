/// <summary>
/// Index into InterfaceLogicInGame.musics; only MAIN loops.
/// </summary>
public enum IN_GAME_TRACK
{
    MAIN = 0,
    LOSE
}
