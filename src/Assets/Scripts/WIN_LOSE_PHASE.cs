/// <summary>
/// Win/lose screen phases, numbered from 0: coins start, stamp start, end.
/// </summary>
public enum WIN_LOSE_PHASE
{
    COINS_START = 0,
    STAMP_START,
    END
}
