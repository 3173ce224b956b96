using System.Collections.Generic;
using UnityEngine;

// The player's results, kept in PlayerPrefs: points of each level, the levels played, achievements and their posts
public static class APvDZ_Progress
{
    // values of IF_Action.CLICK_REMOVE_ADS that buy the full game from the lite one
    public enum ONCEUPGRADE
    {
        BUY_GAME_LITE = 0,
        BUY_GAME_LITE_IN_MENU
    }

    private const int LEVEL_COUNT = 30;

    // by ACHIEVEMENT: how many times its thing must happen (AchievementDesc texts)
    private static readonly int[] ACHIEVEMENT_TARGET = new int[]
    {
        1, 1, 1, 1,
        1, 1, 1, 1, 1,
        30, 7, 5, 4, 3, 10,
        5, 15, 1, 75,
        15, 5, 30, 10, 10,
        1, 10, 5, 1, 1, 3,
        5, 6
    };

    // by ACHIEVEMENT: LEVEL counts within one level, INSTANT counts a run that ResetParam breaks, GAME counts for ever
    private static readonly ACHIEVEMENT_TYPE[] ACHIEVEMENT_TYPES = new ACHIEVEMENT_TYPE[]
    {
        ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME,
        ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME,
        ACHIEVEMENT_TYPE.LEVEL, ACHIEVEMENT_TYPE.INSTANT, ACHIEVEMENT_TYPE.LEVEL, ACHIEVEMENT_TYPE.LEVEL, ACHIEVEMENT_TYPE.LEVEL, ACHIEVEMENT_TYPE.GAME,
        ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME,
        ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.INSTANT,
        ACHIEVEMENT_TYPE.LEVEL, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME,
        ACHIEVEMENT_TYPE.GAME, ACHIEVEMENT_TYPE.GAME
    };

    // counts of the level in play (LEVEL and INSTANT achievements)
    private static int[] _params = new int[(int)ACHIEVEMENT.ALL];

    // achievements got since they were last shown (InterfaceAPvDZ.ShowGotAchievement takes them)
    public static List<ACHIEVEMENT> newAchievements = new List<ACHIEVEMENT>();

    // speed of the enemies in the level in play: -2 (slowest) .. 2, index CONST.*_SPEED_MUL[complexity + 2]
    public static int complexity = 0;

    // a sack was hit in the level in play
    public static bool wasFertilizerDamage = false;

    public static void Init()
    {
        _params = new int[(int)ACHIEVEMENT.ALL];
        newAchievements.Clear();
    }

#region LEVELS
    public static int GetLevelPoints(int location, int level)
    {
        return PlayerPrefs.GetInt("apvdz_points_" + location + "_" + level, 0);
    }

    // the level in play
    public static int GetLevelPoints()
    {
        return GetLevelPoints(GameLogic.locationNumber, GameLogic.levelNumber);
    }

    // level: number of the level in the whole game (location * 30 + level)
    public static int GetLevelPoints(LEVEL_TYPE type, int level)
    {
        return GetLevelPoints(level / LEVEL_COUNT, level % LEVEL_COUNT);
    }

    // a won level: keeps the best points
    public static void SetLevelPoints(int location, int level, int points)
    {
        if (points <= GetLevelPoints(location, level))
            return;
        PlayerPrefs.SetInt("apvdz_points_" + location + "_" + level, points);
        PlayerPrefs.Save();
    }

    public static void SetPlayed(int location, int level)
    {
        PlayerPrefs.SetInt("apvdz_played_" + location + "_" + level, _GetPlayedCount(location, level) + 1);
        PlayerPrefs.Save();
    }

    public static bool WasPlayed(int location, int level)
    {
        return _GetPlayedCount(location, level) > 0;
    }

    private static int _GetPlayedCount(int location, int level)
    {
        return PlayerPrefs.GetInt("apvdz_played_" + location + "_" + level, 0);
    }

    // stars of a level: one for each CONST.STAR_PRICE its points reach
    public static int GetLevelStars(int location, int level)
    {
        int points = GetLevelPoints(location, level);
        int stars = 0;
        for (int i = 0; i < 3; i++)
        {
            if (points > 0 && points >= CONST.STAR_PRICE[location, level, i])
                stars++;
        }
        return stars;
    }

    public static int GetLocationStars(int location)
    {
        int stars = 0;
        for (int level = 0; level < LEVEL_COUNT; level++)
            stars += GetLevelStars(location, level);
        return stars;
    }

    public static int GetStarCount()
    {
        int stars = 0;
        for (int location = 0; location < CONST.STAR_PRICE.GetLength(0); location++)
            stars += GetLocationStars(location);
        return stars;
    }

    // a level not won yet gets slower enemies after every three tries
    public static void CalculateComplexity()
    {
        complexity = 0;
        if (GameLogic.locationNumber >= 0 && GetLevelPoints() <= 0)
            complexity = -Mathf.Min(2, (_GetPlayedCount(GameLogic.locationNumber, GameLogic.levelNumber) - 1) / 3);
    }
#endregion

#region ACHIEVEMENTS
    public static void IncParam(ACHIEVEMENT id)
    {
        int target = ACHIEVEMENT_TARGET[(int)id];
        int done = _GetDone(id);
        if (done >= target)
            return;
        if (ACHIEVEMENT_TYPES[(int)id] == ACHIEVEMENT_TYPE.GAME)
        {
            done++;
        }
        else
        {
            _params[(int)id]++;
            if (_params[(int)id] <= done)
                return;
            done = _params[(int)id];
        }
        PlayerPrefs.SetInt("apvdz_achievement_" + (int)id, done);
        PlayerPrefs.Save();
        if (done >= target)
            newAchievements.Add(id);
    }

    // a run is broken (INSTANT achievements)
    public static void ResetParam(ACHIEVEMENT id)
    {
        _params[(int)id] = 0;
    }

    // a level starts
    public static void ResetParamAll()
    {
        for (int i = 0; i < _params.Length; i++)
            _params[i] = 0;
    }

    // best count so far, for GAME achievements the whole count
    private static int _GetDone(ACHIEVEMENT id)
    {
        return PlayerPrefs.GetInt("apvdz_achievement_" + (int)id, 0);
    }

    // percent 0..100
    public static float GetAchievementProgress(int index)
    {
        return Mathf.Min(100f, 100f * _GetDone((ACHIEVEMENT)index) / ACHIEVEMENT_TARGET[index]);
    }

    // name of its picture (APvDZ_Platform.social_link[2] + name + ".png")
    public static string GetAchievementFileName(ACHIEVEMENT id)
    {
        return "achievement_" + id.ToString().ToLower();
    }

    public static void PostFacebook(ACHIEVEMENT id)
    {
        PlayerPrefs.SetInt("apvdz_facebook_" + (int)id, 1);
        PlayerPrefs.Save();
    }

    public static void PostTwitter(ACHIEVEMENT id)
    {
        PlayerPrefs.SetInt("apvdz_twitter_" + (int)id, 1);
        PlayerPrefs.Save();
    }

    public static bool WasPostedFacebook(ACHIEVEMENT id)
    {
        return PlayerPrefs.GetInt("apvdz_facebook_" + (int)id, 0) == 1;
    }

    public static bool WasPostedTwitter(ACHIEVEMENT id)
    {
        return PlayerPrefs.GetInt("apvdz_twitter_" + (int)id, 0) == 1;
    }
#endregion
}
