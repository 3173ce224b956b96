/// <summary>
/// ANDROID is zero, so an unset PLATFORM field reads ANDROID.
/// </summary>
public enum PLATFORM
{
    ANDROID = 0,
    AMAZON,
    IGDI
}
