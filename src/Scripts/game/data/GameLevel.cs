/*
 * Holds everything one level needs and converts it to and from a sectioned text format. ToString
 * writes a FILE_MODE name on its own line followed by that section's data lines, each built by the
 * matching data class's ToString. FromString walks the lines, switches section whenever a line
 * equals a FILE_MODE name, and hands each other line to the parser of the current section. Clear
 * sets the defaults a fresh level starts from.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TorreNor;
using SolriRix;
using UnityEngine;


[SerializableAttribute]
public class GameLevel
{
    public PLANT_TYPE[]         plants                  = new PLANT_TYPE[3];            // Numbers of plants starting on this level.
    public BonusChanses         bonusChanses;                                           // Bonus chances.
    public EnemyAppearance[]    enemyAppearances;                                       // Enemies ordering.
    public EnemyAppearance[]    enemyLoopAppearances;                                   // Enemies ordering. This array of enemies will be repeat after "enemyAppearances" if it dos not have "BOSS_TYPE.NONE" value.
    public ShelfPosition[]      shelfPositions;                                         // Shelfs positions.
    public ShelfStuff[]         shelfStuffs;                                            // Shelf stuffs. Like fences, mine and shovel.
    public KamikazeParameter    kamikazeParameter;                                      // Parameters for kamikaze robot.
    public GoodPilotParameter   goodPilotParameter      = new GoodPilotParameter();     // Parameters for good pilots.
    public int                  carrotKillCount;                                        // Parameter for carrot robot. Count of enemies.
    public DescentParameter     descentParameter;                                       // Parameters of descent plane.
    public BOSS_TYPE            bossType;                                               // Type of boss.
    public int                  fog;                                                    // Fog level.
    public FrogParameter        frogParameter;
    public float                boxPoints;

    public float bossHealth;
    public float bossSpeed;
    
    /// <summary>
    /// Clear builds every sub-object, so no field is null after construction.
    /// </summary>
    public GameLevel()
    {
        Clear();
    }

    /// <summary>
    /// Replaces each array and sub-object with a new default instance rather than editing the old
    /// one, so references held elsewhere keep their old contents.
    /// </summary>
    public void Clear()
    {
        this.plants = new PLANT_TYPE[3];
        this.bonusChanses = new BonusChanses();
        this.descentParameter = new DescentParameter();
        this.kamikazeParameter = new KamikazeParameter();
        this.goodPilotParameter = new GoodPilotParameter();
        this.carrotKillCount = 0;
        this.enemyAppearances = new EnemyAppearance[0];
        this.enemyLoopAppearances = new EnemyAppearance[0];
        this.bossType = BOSS_TYPE.NONE;
        this.shelfPositions = new ShelfPosition[0];
        this.shelfStuffs = new ShelfStuff[0];
        fog = 0;
        this.frogParameter = new FrogParameter();
        this.boxPoints = 0;
        this.bossHealth = 0.0f;
        this.bossSpeed = 0.0f;
    }
    /// <summary>
    /// Sections are written in a fixed order, though the reader routes each line only by the last
    /// section name seen.
    /// </summary>
    public override string ToString()
    {
        string  ret = string.Empty;

        ret += FILE_MODE.PLANTS.ToString() + "\n";
        // Always writes exactly three plant names, matching the three slots FromString fills.
        ret += this.plants[0].ToString() + " " + this.plants[1].ToString() + " " + this.plants[2].ToString() + "\n";

        ret += FILE_MODE.BONUS_CHANCES.ToString() + "\n";
        ret += this.bonusChanses.ToString() + "\n";

        ret += FILE_MODE.SHELF_POSITIONS.ToString() + "\n";
        foreach (ShelfPosition shelfP in this.shelfPositions)
        {
            // A zero width marks an empty shelf slot, which is left out of the file.
            if (shelfP.width == 0) continue;
            ret += shelfP.ToString() + "\n";
        }

        ret += FILE_MODE.SHELF_STUFF.ToString() + "\n";
        foreach (ShelfStuff shelfS in this.shelfStuffs)
        {
            // Shelf stuff without a name is treated as empty and not written.
            if (string.IsNullOrEmpty(shelfS.name)) continue;
            ret += shelfS.ToString() + "\n";
        }

        ret += FILE_MODE.DESCENT_PARAMETER.ToString() + "\n";
        ret += this.descentParameter.ToString() + "\n";

        ret += FILE_MODE.KAMIKAZE_PARAMETER.ToString() + "\n";
        ret += this.kamikazeParameter.ToString() + "\n";

        ret += FILE_MODE.GOOD_PILOT_PARAMETER.ToString() + "\n";
        ret += this.goodPilotParameter.ToString() + "\n";

        ret += FILE_MODE.CARROT_PARAMETER.ToString() + "\n";
        ret += this.carrotKillCount.ToString() + "\n";

        ret += FILE_MODE.ENEMY_APPEARANCE.ToString() + "\n";
        foreach (EnemyAppearance enemyA in this.enemyAppearances)
        {
            // UNKNOWN entries are skipped, so they never reach the file.
            if (enemyA.enemyType == ENEMY_TYPE.UNKNOWN) continue;
            ret += enemyA.ToString() + "\n";
        }

        // The loop section is written only when a boss is set, matching FromString, which discards
        // loop entries for levels without a boss.
        if (bossType != BOSS_TYPE.NONE)
        {
            ret += FILE_MODE.ENEMY_LOOP_APPEARANCE.ToString() + "\n";
            foreach (EnemyAppearance enemyA in this.enemyLoopAppearances)
            {
                if (enemyA.enemyType == ENEMY_TYPE.UNKNOWN) continue;
                ret += enemyA.ToString() + "\n";
            }
        } // ENEMY_LOOP_APPEARANCE if boss exist

        ret += FILE_MODE.BOSS_TYPE.ToString() + "\n";
        ret += bossType.ToString();
        if (bossType != BOSS_TYPE.NONE)
        {
            // Health and speed are appended only when at least one is positive; a boss line
            // without them leaves those fields unchanged on reading.
            if (bossHealth > 0.0f || bossSpeed > 0.0f)
                ret += " " + bossHealth.ToString() + " " + bossSpeed.ToString();
        }
        ret += "\n";

        // The fog section is omitted at zero; FromString resets fog to 0 first, so an absent
        // section reads back as no fog.
        if (fog > 0) ret += FILE_MODE.FOG.ToString() + "\n" + fog.ToString() + "\n";

        ret += FILE_MODE.FROG.ToString() + "\n";
        ret += frogParameter.ToString() + "\n";

        ret += FILE_MODE.BOX_POINTS.ToString() + "\n";
        // Box points come last, with no newline after them.
        ret += this.boxPoints;

        return ret;
    } // ToString

    /// <summary>
    /// Fills this level from text in the ToString format. Only fog and the four arrays are reset
    /// here; every other field keeps its earlier value when its section is absent, and Clear
    /// beforehand gives defaults instead.
    /// </summary>
    public void FromString(string data)
    {
        FILE_MODE mode = FILE_MODE.DEFAULT;
        // Splitting on both '\n' and '\r' turns each Windows line break into an extra empty line,
        // which the length check skips.
        string[] lines = data.Split("\n\r".ToCharArray());
        List<EnemyAppearance>   enemyAppearances = new List<EnemyAppearance>();
        List<EnemyAppearance>   enemyLoopAppearances = new List<EnemyAppearance>();
        List<ShelfPosition>     shelfPositions = new List<ShelfPosition>();
        List<ShelfStuff> shelfStuffs = new List<ShelfStuff>();
        this.fog = 0;
        foreach (string line in lines)
        {
            if (line.Length <= 0) continue;
            
            // Compares the line with the names of FILE_MODE values 1 to 14; a match switches the
            // current section and the line carries no data. Reaching 15 means no name matched.
            byte fileModeIndex = 1;
            for (; fileModeIndex < 15; ++fileModeIndex)
                if (line == ((FILE_MODE)fileModeIndex).ToString())
                {
                    mode = (FILE_MODE)fileModeIndex;
                    // A FOG header alone already gives fog level 1, which a following value line
                    // can overwrite.
                    if (mode == FILE_MODE.FOG)
                        fog = 1;
                    break;
                } // if line equal mode
            
            if (fileModeIndex == 15)
            {
                // Unlike the data classes, this split keeps empty tokens, so in the PLANTS and
                // BOSS_TYPE sections two spaces in a row yield an empty token at that position.
                string[] lInfo = line.Split("//".ToCharArray())[0].Split(" ".ToCharArray());
                string l0 = lInfo[0];
                switch (mode)
                {
                    // Up to three plant names are read; slots with no token become NONE and extra
                    // tokens are ignored.
                    case (FILE_MODE.PLANTS):

                        for (byte i = 0; i < 3; ++i)
                        {
                            if (lInfo.Length > i)
                                this.plants[i] = (PLANT_TYPE)lInfo[i].EnumParse<PLANT_TYPE>();
                            else
                                this.plants[i] = PLANT_TYPE.NONE;
                        }

                        break;
                    // Each line here replaces the whole bonus object, so with several lines the
                    // last wins; descent, kamikaze, good pilot and frog sections behave the same.
                    case (FILE_MODE.BONUS_CHANCES):

                        this.bonusChanses = new BonusChanses(line);
                        break;
                    // Shelf positions, shelf stuff and both enemy sections collect every data
                    // line, in file order.
                    case (FILE_MODE.SHELF_POSITIONS):

                        shelfPositions.Add(new ShelfPosition(line));
                        break;
                    case (FILE_MODE.SHELF_STUFF):

                        shelfStuffs.Add(new ShelfStuff(line));
                        break;
                    case (FILE_MODE.DESCENT_PARAMETER):

                        this.descentParameter = new DescentParameter(line);
                        break;
                    case (FILE_MODE.KAMIKAZE_PARAMETER):

                        this.kamikazeParameter = new KamikazeParameter(line);
                        break;
                    case (FILE_MODE.GOOD_PILOT_PARAMETER):

                        this.goodPilotParameter = new GoodPilotParameter(line);
                        break;
                    // The whole line goes to int.Parse with no '/' cutting, so it must hold only
                    // the number; fog and box points work the same way.
                    case (FILE_MODE.CARROT_PARAMETER):

                        this.carrotKillCount = int.Parse(line);
                        break;
                    case (FILE_MODE.ENEMY_APPEARANCE):

                        enemyAppearances.Add(new EnemyAppearance(line));
                        break;
                    case (FILE_MODE.ENEMY_LOOP_APPEARANCE):

                        enemyLoopAppearances.Add(new EnemyAppearance(line));
                        break;
                    // The first token is the boss type; optional second and third tokens set boss
                    // health and speed.
                    case (FILE_MODE.BOSS_TYPE):

                        this.bossType = (BOSS_TYPE)l0.EnumParse<BOSS_TYPE>();
                        if (lInfo.Length > 1)
                            this.bossHealth = float.Parse(lInfo[1], CultureInfo.InvariantCulture);
                        if (lInfo.Length > 2)
                            this.bossSpeed = float.Parse(lInfo[2], CultureInfo.InvariantCulture);
                        break;
                    case (FILE_MODE.FROG):
                        this.frogParameter = new FrogParameter(line);
                        break;
                    case (FILE_MODE.FOG):
                        this.fog = int.Parse(line);
                        break;
                    case (FILE_MODE.BOX_POINTS):
                        boxPoints = float.Parse(line, CultureInfo.InvariantCulture);
                        break;
                } // switch mode
            } // if not mode line
        } // foreach line

        this.shelfPositions = shelfPositions.ToArray();
        this.shelfStuffs = shelfStuffs.ToArray();
        this.enemyAppearances = enemyAppearances.ToArray();
        // Loop entries read for a level without a boss are discarded.
        this.enemyLoopAppearances = this.bossType != BOSS_TYPE.NONE ? enemyLoopAppearances.ToArray() : new EnemyAppearance[0];
        
        // Keeps only one kind of count: with a boss or any listed enemy, totalCount is zeroed,
        // otherwise both coin counts are. For example, a level with enemy lines whose bonus line
        // holds totalCount 10, coinSilverCount 3 and coinGoldCount 1 ends with totalCount 0 and
        // coin counts 3 and 1.
        if (this.bossType != BOSS_TYPE.NONE || this.enemyAppearances.Length > 0)
            this.bonusChanses.totalCount = 0;
        else
        {
            this.bonusChanses.coinSilverCount = 0;
            this.bonusChanses.coinGoldCount = 0;
        }
    }
}
