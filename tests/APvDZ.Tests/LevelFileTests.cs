/*
 * Reads a sample level with FromString, writes it back with ToString and reads that text again to
 * check the fields survive. It then checks that a boss-less level drops its loop section, that
 * decimals parse under a comma culture, that a loosely spaced bonus line reads, and the segment,
 * circle and box hit tests.
 */
using System.Globalization;
using TorreNor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelFileTests
{
    /// <summary>
    /// Each section name stands on its own line with its values below; the KAMIKAZE row's True and
    /// the DRACULA row's 40 and 1.5 are the values the tests look for.
    /// </summary>
    const string LEVEL = "PLANTS\nTOMATO PEAS NONE\nSHELF_POSITIONS\n1 2 3\n4 5 2\nENEMY_APPEARANCE\nINFANTRY 2 0 False 1\nKAMIKAZE 1.5 0 True 1\n"
        + "ENEMY_LOOP_APPEARANCE\nPILOT 3 0 False 1\nBOSS_TYPE\nDRACULA 40 1.5\nFOG\n2\nBOX_POINTS\n7";

    [Fact]
    public void LevelFileWrittenByToStringReadsBackTheSame()
    {
        GameLevel level = new GameLevel();
        level.FromString(LEVEL);
        GameLevel again = new GameLevel();
        // Parsing the written text, not the first object, is what proves ToString emits a readable
        // file.
        again.FromString(level.ToString());

        Assert.Equal(new[] { PLANT_TYPE.TOMATO, PLANT_TYPE.PEAS, PLANT_TYPE.NONE }, again.plants);
        Assert.Equal(2, again.shelfPositions.Length);
        Assert.Equal(5, again.shelfPositions[1].y);
        Assert.Equal(ENEMY_TYPE.KAMIKAZE, again.enemyAppearances[1].enemyType);
        Assert.True(again.enemyAppearances[1].waitForDeath);
        Assert.Equal(ENEMY_TYPE.PILOT, again.enemyLoopAppearances[0].enemyType);
        Assert.Equal(BOSS_TYPE.DRACULA, again.bossType);
        Assert.Equal(40f, again.bossHealth);
        Assert.Equal(2, again.fog);
        Assert.Equal(7f, again.boxPoints);
    }

    [Fact]
    public void LoopAppearancesAreDroppedWithoutABoss()
    {
        GameLevel level = new GameLevel();
        level.FromString(LEVEL.Replace("DRACULA 40 1.5", "NONE"));
        Assert.Empty(level.enemyLoopAppearances);
        Assert.DoesNotContain("ENEMY_LOOP_APPEARANCE", level.ToString());
    }

    [Fact]
    public void LevelFileReadsItsDecimalPointsInACommaCulture()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // ru-RU uses a comma as decimal separator, so a current-culture parse would misread 1.5
        // and 0.2; the finally block restores the culture even if parsing throws.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        GameLevel level = new GameLevel();
        try { level.FromString(LEVEL + "\nBONUS_CHANCES\n0.2 1 1"); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(1.5f, level.bossSpeed);
        Assert.Equal(0.2f, level.bonusChanses.aerobomb);
    }

    [Fact]
    public void BonusLineMayHaveDoubleSpacesAndEndWithAComment()
    {
        // Health is the third number, 2, so the doubled space must not yield an empty field, and
        // the trailing // text is ignored.
        Assert.Equal(2f, new BonusChanses("0.2 1  2 // fewer than 14").health);
    }

    [Fact]
    public void ShelfShapesIntersect()
    {
        Segment a = new Segment(new Vector2(0, 0), new Vector2(2, 2));
        Segment b = new Segment(new Vector2(0, 2), new Vector2(2, 0));
        // The two diagonals of the 2 by 2 square cross at (1,1).
        IntersectResult hit = CollisionClass.GetIntersect(a, b);
        Assert.True(hit.isExist);
        Assert.Equal(1f, hit.position.x, 3);
        Assert.False(CollisionClass.GetIntersect(a, new Segment(new Vector2(3, 0), new Vector2(4, 0))).isExist);
        // The segment ends at the circle's centre, so it counts as a hit with only one end inside.
        Assert.True(CollisionClass.GetIntersect(new Segment(new Vector2(-2, 0), new Vector2(0, 0)), new Circle(Vector2.zero, 1f)).isExist);
        Assert.Equal(1f, CollisionClass.GetIntersect(new Segment(Vector2.zero, new Vector2(2, 0)), new Circle(Vector2.zero, 1f)).position.x, 3);
        Assert.True(new Box(new Vector2(2, 2), Vector2.zero).IsIn(Vector2.one));
    }
}
