// Tween curves: t goes 0..1
public static class Easing
{
    private const float BACK = 1.70158f;

    /// <summary>
    /// Dips below zero before rising: t = 0.5 gives about -0.088, and t = 1 gives 1.
    /// </summary>
    public static float EaseInBack(float t)
    {
        return t * t * ((BACK + 1f) * t - BACK);
    }

    public static float EaseOutCubic(float t)
    {
        t -= 1f;
        return t * t * t + 1f;
    }
}
