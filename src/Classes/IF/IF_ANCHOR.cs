/// <summary>
/// Nine anchors, row by row from UpperLeft 0 to LowerRight 8.
/// </summary>
public enum IF_ANCHOR
{
    UpperLeft = 0,
    UpperCenter,
    UpperRight,
    MiddleLeft,
    MiddleCenter,
    MiddleRight,
    LowerLeft,
    LowerCenter,
    LowerRight
}
