using UnityEngine;

public class MapMenu : BaseMenu
{
    public LevelButtonNew[] levels;

    // the stars of each level, or locked (-1) as on the IF map: a level opens when the previous one has points and its location is open
    public void OnEnable()
    {
        foreach(LevelButtonNew level in levels)
        {
            int n = level.index;
            bool open = n == 0 || (APvDZ_Progress.GetLevelPoints((n - 1) / 30, (n - 1) % 30) > 0 && Upgrade.WasLocationUnlocked(n / 30));
            level.SetStarCount(open ? APvDZ_Progress.GetLevelStars(n / 30, n % 30) : -1);
        }
    }
}
