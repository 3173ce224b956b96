/// <summary>
/// Only one kind exists, so an unset LEVEL_TYPE field already reads NORMAL.
/// </summary>
public enum LEVEL_TYPE
{
    NORMAL = 0
}
