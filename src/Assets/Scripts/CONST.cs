/*
 * Holds the game's tuning values as static fields that other classes read directly: grid sizes,
 * difficulty multipliers, star thresholds, prices, power-up counts, gadget bonuses and boss
 * settings. Boss questions go through BOSS_HEALTH, MUST_BOSS_DIE and MUST_BOSS_RETIRE. The last
 * two compare a level's absolute number (location * 30 + level, with level from 0) against private
 * tables kept in step with _bosses by index. STAR_PRICE is built once, when the type is
 * initialised, by StarPrice. Most fields are readonly, but the grid values at the top are plain
 * statics so they can be reassigned at run time.
 */
using UnityEngine;

public static class CONST
{
    // Grid, set by InputManager / BaseMenu from the screen size at start.
    public static Vector2 CELL_SIZE = new Vector2(0.8f, 0.8f);
    /// <summary>
    /// Used as the length unit for world distances: Fire multiplies its radius by it, and
    /// SeniorGravedigger's collider boxes are sized in multiples of it.
    /// </summary>
    public static float CELL_RADIUS = 0.8f;
    /// <summary>
    /// Scales the aim dots drawn by Tomato and SunflowerAG; each dot's half-size is 0.08 times this
    /// value.
    /// </summary>
    public static float CHARACTER_SIZE_MULTIPLIER = 1f;
    public static float MAX_ANGLE = 80f;

    /// <summary>
    /// Only the y part is read, in Tomato's launch velocity and its trajectory preview; -GRAVITY.y
    /// gives the positive 9.8 used in those square roots.
    /// </summary>
    public static readonly Vector3 GRAVITY = new Vector3(0f, -9.8f, 0f);
    public static readonly float RAD_TO_DEG = Mathf.Rad2Deg;

    // Index: APvDZ_Progress.complexity + 2 (complexity -2..2).
    public static readonly float[] JUMP_SPEED_MUL = new float[] { 0.6f, 0.8f, 1f, 1.2f, 1.4f };
    public static readonly float[] FLY_SPEED_MUL = new float[] { 0.6f, 0.8f, 1f, 1.2f, 1.4f };
    public static readonly float[] OTHER_SPEED_MUL = new float[] { 0.6f, 0.8f, 1f, 1.2f, 1.4f };

    // Star thresholds in points: [location, level, star].
    public static readonly int[,,] STAR_PRICE = StarPrice();
    public static readonly float STAR_TRESHOLD = 0.1f;

    // Stars needed to open a location.
    public static readonly int[] LOCATION_START_PRICE = new int[] { 0, 60, 150, 240 };

    // Coins: index UPGRADE_ENTITY (level 1 upgrade), 7 - upgrade all plants; 8 + UPGRADE_ENTITY (level 2 upgrade), 15 - boost damage.
    public static readonly int[] PRICE_PLANT = new int[] {
        300, 400, 800, 600, 700, 500, 1000, 32000,
        12000, 13000, 17000, 15000, 16000, 14000, 19000, 4000 };
    // Coins: first aid x1, x3, untouchable x1, x3, airstrike x1, x3, sale (x5 each), max lives, next location.
    public static readonly int[] PRICE_SPEC = new int[] { 100, 250, 150, 375, 200, 500, 2000, 5000, 3000 };
    // Coins in a pack: index APvDZ_ITEM (HANDFUL .. HEAP).
    public static readonly int[] PRICE_COINS = new int[] { 1000, 7500, 25000, 50000, 100000 };
    // Medals in a stack: index APvDZ_ITEM - APvDZ_ITEM.STACK.
    public static readonly int[] MEDAL_PRICE = new int[] { 5, 15, 50 };
    // Charges added to spec i by the BuyPowerupMenu item value: index i * 7 + value.
    public static readonly int[] POWERUP_ADD_COUNT = new int[] {
        0, 0, 0, 0, 1, 3, 5,
        0, 0, 1, 3, 0, 0, 5,
        1, 3, 0, 0, 0, 0, 5 };
    // Charges in a discount pack: index spec.
    public static readonly int[] DISCOUNT_PACK_POWERUP_COUNT = new int[] { 3, 3, 3 };

    /// <summary>
    /// Upgrade counts lives as this minus ceil(seconds until all are back / 1800); for example, 45
    /// minutes left gives ceil(2700 / 1800) = 2, so 3 lives. Spending a life never pushes the
    /// refill time past now plus this many half hours.
    /// </summary>
    public static readonly int MAX_LIFE_COUNT = 5;
    public static readonly float FREE_ROUND_TIME = 15f;
    public static readonly int ADDITIONAL_LIFE_PRICE = 500;
    public static readonly float ADDITIONAL_LIFE_TIME = 5f;
    public static readonly bool ADDITIONAL_LIFE_ALL = true;
    // Days after leaving the game for each reminder.
    public static readonly int[] NOTIFICATION_PERIOD = new int[] { 1, 3, 7 };

    public static readonly float END_LEVEL_DELAY = 2f;
    public static readonly int FIRST_AID_POINTS = 50;
    public static readonly int SLOWDOWN_POINTS = 20;
    public static readonly int ANNIHILATION_POINTS = 50;
    /// <summary>
    /// These three arrays are empty, so looking up any level number in them finds nothing.
    /// </summary>
    public static readonly int[] FIRS_AID_INACTIVE_LEVEL_NUMBERS = new int[0];
    public static readonly int[] UNTOUCHABLE_INACTIVE_LEVEL_NUMBERS = new int[0];
    public static readonly int[] ANNIHILATION_INACTIVE_LEVEL_NUMBERS = new int[0];

    // Laboratory: level (levelLocationNumber) for each UPGRADE_ENTITY.
    public static readonly int[] TEMP_UPGRADE_LEVEL = new int[] { 6, 8, 41, 33, 38, 11, 63 };
    public static readonly float TEMP_UPGRADE_TIME = 3f;

    /// <summary>
    /// Holds 0 to 31, each once, in rising order, so looking up position i gives i.
    /// </summary>
    public static readonly int[] ACHIEVEMENT_ORDER = new int[] {
        0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15,
        16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31 };

    /// <summary>
    /// Nine keys, paired by index with BONUS_FLASH_VALUES, so both arrays must keep the same
    /// length. The times rise from 0 to 1, and the values start and end at 0 with 1 and 0.2
    /// alternating in between.
    /// </summary>
    public static readonly float[] BONUS_FLASH_TIMES = new float[] { 0f, 0.05f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 0.95f, 1f };
    public static readonly float[] BONUS_FLASH_VALUES = new float[] { 0f, 1f, 1f, 0.2f, 1f, 0.2f, 1f, 0.2f, 0f };
    public static readonly float FERTILIZER_EXTRA_MUL = 2f;
    public static readonly float AERO_BONUS_TAP_RADIUS = 1.5f;

    // Parachute boxes: index pepper, cucumber, tomato, sunflower, peas, corn.
    public static readonly int[] PARASHUTE_BOX_POINTS = new int[] { 150, 150, 150, 150, 150, 150 };
    /// <summary>
    /// Parachute health, points and penalty tables follow the index order given above, with six
    /// entries each.
    /// </summary>
    public static readonly float[] PARASHUTE_ENEMY_HEALTH = new float[] { 3f, 3f, 3f, 3f, 3f, 3f };
    public static readonly int[] PARASHUTE_ENEMY_POINTS = new int[] { 10, 10, 10, 10, 10, 10 };
    public static readonly int[] PARASHUTE_ENEMY_PENALTY = new int[] { 5, 5, 5, 5, 5, 5 };

    // Carrot boxes: gadgets for the plants and the fertilizer.
    public const int FERTILIZER_COUNT = 2;
    /// <summary>
    /// Matches the three entries of every *_SECRET_* table below, which are indexed by gadget level
    /// minus 1, so a level above 3 would read past their end.
    /// </summary>
    public static readonly int GADGET_MAX_LEVEL = 3;
    // Index: gadget level - 1.
    public static readonly float[] SUNFLOWER_SECRET_ADD_DAMAGE = new float[] { 0.5f, 0.5f, 1f };
    public static readonly float[] TOMATO_SECRET_ADD_DAMAGE = new float[] { 0.5f, 0.5f, 1f };
    public static readonly float[] CORN_SECRET_ADD_DAMAGE = new float[] { 1f, 1f, 2f };
    public static readonly float[] PEAS_SECRET_ADD_DAMAGE = new float[] { 0.25f, 0.25f, 0.5f };
    public static readonly float[] CUCUMBER_SECRET_ADD_DAMAGE = new float[] { 0.5f, 0.5f, 1f };
    public static readonly float[] PUMPKIN_SECRET_ADD_DAMAGE = new float[] { 1f, 1f, 2f };
    public static readonly float[] PEPPER_SECRET_ADD_DAMAGE = new float[] { 0.5f, 0.5f, 1f };
    /// <summary>
    /// Ammo bonuses are bytes, so they add in whole shots.
    /// </summary>
    public static readonly byte[] SUNFLOWER_SECRET_ADD_AMMO = new byte[] { 1, 1, 1 };
    public static readonly byte[] TOMATO_SECRET_ADD_AMMO = new byte[] { 1, 1, 1 };
    public static readonly byte[] CORN_SECRET_ADD_AMMO = new byte[] { 1, 1, 1 };
    public static readonly byte[] PEAS_SECRET_ADD_AMMO = new byte[] { 1, 1, 2 };
    public static readonly byte[] CUCUMBER_SECRET_ADD_AMMO = new byte[] { 1, 1, 1 };
    public static readonly byte[] PEPPER_SECRET_ADD_AMMO = new byte[] { 1, 1, 1 };
    public static readonly int[] SUNFLOWER_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };
    public static readonly int[] TOMATO_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };
    public static readonly int[] CORN_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };
    public static readonly int[] PEAS_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 1 };
    public static readonly int[] CUCUMBER_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };
    public static readonly int[] PUMPKIN_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };
    public static readonly int[] PEPPER_SECRET_SAVING_CHARGE_COUNT = new int[] { 1, 1, 2 };

    // King (genie): idle loops between actions, actions between specials, aim loops before the shot.
    public static readonly int GENIE_COUNT_MIN = 2;
    public static readonly int GENIE_COUNT_MAX = 4;
    public static readonly int GENIE_SPECIAL_CYCLE = 3;
    public static readonly int GENIE_AIM_CYCLE = 3;
    public static readonly int GENIE_DEATH_LOOP_COUNT = 3;
    public static readonly float GENIE_RATE = 0.5f;
    // Part of the health lost that wounds the king.
    public static readonly float GENIE_IDLE_TO_WOUND_RATE = 0.05f;
    public static readonly float GENIE_MISS_TO_WOUND_RATE = 0.03f;
    // Index into KingBoss.sounds.
    public static readonly int GENIE_SOUND_WOUND = 0;
    public static readonly int GENIE_SOUND_CYRY = 1;
    public static readonly int GENIE_SOUND_JUMP = 2;
    public static readonly int GENIE_SOUND_SPECIAL = 3;
    public static readonly int GENIE_SOUND_ATTACK = 4;
    public static readonly int GENIE_SOUND_MISS = 5;
    public static readonly int GENIE_SOUND_DEATH = 6;
    /// <summary>
    /// Sound indices run from 0 to 7, so KingBoss.sounds needs at least eight clips.
    /// </summary>
    public static readonly int GENIE_SOUND_DEATH_END = 7;

    public static readonly int ZOMBOPOLEON_RELOAD_COUNT_MIN = 2;
    public static readonly int ZOMBOPOLEON_RELOAD_COUNT_MAX = 4;
    public static readonly int ZOMBOPOLEON_SPECIAL_CYCLE = 3;
    // Index into Zombopoleon.sounds.
    public static readonly int ZOMBOPOLEON_SOUND_SPECIAL_1 = 0;
    public static readonly int ZOMBOPOLEON_SOUND_SPECIAL_2 = 1;
    /// <summary>
    /// Zombopoleon.sounds needs at least three clips for these indices.
    /// </summary>
    public static readonly int ZOMBOPOLEON_SOUND_SPECIAL_MISS = 2;

    // Boss levels (location * 30 + level), from AllBriefing: the boss gets away on the first ones and is finished on the last.
    private static readonly BOSS_TYPE[] _bosses = new BOSS_TYPE[] { BOSS_TYPE.DEFAULT, BOSS_TYPE.DRACULA, BOSS_TYPE.ZOMBOPOLEON, BOSS_TYPE.DYSON, BOSS_TYPE.KING };
    /// <summary>
    /// Parallel to _bosses by index: DRACULA gets away on 39 and 49 (location 1, levels 9 and 19),
    /// and KING's empty list never matches.
    /// </summary>
    private static readonly int[][] _bossRetireLevels = new int[][] { new int[] { 9, 19 }, new int[] { 39, 49 }, new int[] { 69, 79 }, new int[] { 74 }, new int[0] };
    /// <summary>
    /// Also parallel to _bosses: for example, 29 is location 0, level 29 for DEFAULT, and 90 is
    /// location 3, level 0 for KING.
    /// </summary>
    private static readonly int[] _bossDieLevels = new int[] { 29, 59, 89, 84, 90 };

    /// <summary>
    /// NONE and SECRET have no health (0), and any boss type not listed here falls through to 30.
    /// </summary>
    public static float BOSS_HEALTH(BOSS_TYPE bossType)
    {
        switch (bossType)
        {
            case BOSS_TYPE.NONE:
            case BOSS_TYPE.SECRET:
                return 0f;
            case BOSS_TYPE.DEFAULT:
                return 150f;
            case BOSS_TYPE.DRACULA:
                return 200f;
            case BOSS_TYPE.ZOMBOPOLEON:
                return 250f;
            case BOSS_TYPE.DYSON:
                return 60f;
            case BOSS_TYPE.KING:
                return 300f;
            default:
                return 30f;
        }
    }

    /// <summary>
    /// NONE matches every boss. For example, (NONE, 2, 29) gives 89, which is ZOMBOPOLEON's entry,
    /// so it returns true; (DYSON, 2, 24) gives 84, which is DYSON's, so it also returns true.
    /// </summary>
    public static bool MUST_BOSS_DIE(BOSS_TYPE bossType, int location, int level)
    {
        for (int i = 0; i < _bosses.Length; i++)
        {
            if ((bossType == BOSS_TYPE.NONE || bossType == _bosses[i]) && _bossDieLevels[i] == location * 30 + level)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same matching as MUST_BOSS_DIE, but searches each boss's list. For example, (DYSON,
    /// 2, 14) gives 74, so it returns true, while KING never retires.
    /// </summary>
    public static bool MUST_BOSS_RETIRE(BOSS_TYPE bossType, int location, int level)
    {
        for (int i = 0; i < _bosses.Length; i++)
        {
            if ((bossType == BOSS_TYPE.NONE || bossType == _bosses[i]) && System.Array.IndexOf(_bossRetireLevels[i], location * 30 + level) >= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Every level of a location gets the same three thresholds, rising by 2000 per star and by 500
    /// per location. For example, location 2, star 1 gives 14000 + 2000 + 1000 = 17000, and the
    /// highest value is 19500 (location 3, star 2). The 4 by 30 size must match the four locations
    /// of thirty levels each.
    /// </summary>
    private static int[,,] StarPrice()
    {
        int[,,] result = new int[4, 30, 3];
        for (int location = 0; location < 4; location++)
        {
            for (int level = 0; level < 30; level++)
            {
                for (int star = 0; star < 3; star++)
                {
                    result[location, level, star] = 14000 + 2000 * star + 500 * location;
                }
            }
        }
        return result;
    }
}
