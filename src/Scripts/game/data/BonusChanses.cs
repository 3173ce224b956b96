/*
 * Holds one level's bonus settings: nine chance weights (aerobomb plus eight kinds reachable by
 * index), a time range, a total count and silver and gold coin counts. All fourteen values
 * round-trip through one space-separated line: ToString writes them in constructor order and the
 * string constructor reads them back by position. Normalize turns the weights into fractions,
 * while total and the indexer let callers handle the nine weights generically.
 */
using System;
using System.Globalization;
using TorreNor;
using UnityEngine;

[System.SerializableAttribute]
public class BonusChanses
{
    public float aerobomb;
    public float reload;
    public float health;
    public float froze;
    public float slow;
    public float coinSilver;
    public float coinGold;
    public float minTime;
    public float maxTime;
    public int totalCount;

    public int coinSilverCount;
    public int coinGoldCount;
    public float poision;
    public float earthquake;

    /// <summary>
    /// All fourteen fields start at zero, so an empty instance has no chances and no counts.
    /// </summary>
    public BonusChanses() : this(0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0, 0, 0f, 0f) { }
    public BonusChanses(float aerobomb, float reload, float health, float froze, float slow, float coinSilver, float coinGold,
                        float minTime, float maxTime, int totalCount, int coinSilverCount, int coinGoldCount, float poision, float earthquake)
    {
        this.aerobomb = aerobomb;
        this.reload = reload;
        this.health = health;
        this.froze = froze;
        this.slow = slow;
        this.coinSilver = coinSilver;
        this.coinGold = coinGold;
        this.minTime = minTime;
        this.maxTime = maxTime;
        this.totalCount = totalCount;
        this.coinSilverCount = coinSilverCount;
        this.coinGoldCount = coinGoldCount;
        this.poision = poision;
        this.earthquake = earthquake;
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="bonusChanses">other instance</param>
    public BonusChanses(BonusChanses bonusChanses) : this(bonusChanses.aerobomb, bonusChanses.reload, bonusChanses.health, bonusChanses.froze, 
                                                          bonusChanses.slow, bonusChanses.coinSilver, bonusChanses.coinGold, bonusChanses.minTime, 
                                                          bonusChanses.maxTime, bonusChanses.totalCount, bonusChanses.coinSilverCount, 
                                                          bonusChanses.coinGoldCount, bonusChanses.poision, bonusChanses.earthquake)
    { } // copy constructor
    /// <summary>
    /// Parses the format ToString writes. Split on "//" splits at every single '/', so text from
    /// the first slash onward is dropped; blanks are then removed, so repeated spaces are harmless.
    /// Tokens are read by position and any missing trailing token leaves its field at zero; for
    /// example "0.5 1 2" sets aerobomb 0.5, reload 1, health 2 and zeros the other eleven. Floats
    /// use the invariant culture, so the decimal separator is a dot.
    /// </summary>
    public BonusChanses(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        if (datas.Length > 0) aerobomb = float.Parse(datas[0], CultureInfo.InvariantCulture); else aerobomb = 0f;
        if (datas.Length > 1) reload = float.Parse(datas[1], CultureInfo.InvariantCulture); else reload = 0f;
        if (datas.Length > 2) health = float.Parse(datas[2], CultureInfo.InvariantCulture); else health = 0f;
        if (datas.Length > 3) froze = float.Parse(datas[3], CultureInfo.InvariantCulture); else froze = 0f;
        if (datas.Length > 4) slow = float.Parse(datas[4], CultureInfo.InvariantCulture); else slow = 0f;
        if (datas.Length > 5) coinSilver = float.Parse(datas[5], CultureInfo.InvariantCulture); else coinSilver = 0f;
        if (datas.Length > 6) coinGold = float.Parse(datas[6], CultureInfo.InvariantCulture); else coinGold = 0f;
        if (datas.Length > 7) minTime = float.Parse(datas[7], CultureInfo.InvariantCulture); else minTime = 0f;
        if (datas.Length > 8) maxTime = float.Parse(datas[8], CultureInfo.InvariantCulture); else maxTime = 0f;
        // Positions 9 to 11 are integers, so a token with a decimal point here makes int.Parse
        // throw.
        if (datas.Length > 9) totalCount = int.Parse(datas[9]); else totalCount = 0;
        
        if (datas.Length > 10) coinSilverCount = int.Parse(datas[10]); else coinSilverCount = 0;
        if (datas.Length > 11) coinGoldCount = int.Parse(datas[11]); else coinGoldCount = 0;
        if (datas.Length > 12) poision = float.Parse(datas[12], CultureInfo.InvariantCulture); else poision = 0.0f;
        if (datas.Length > 13) earthquake = float.Parse(datas[13], CultureInfo.InvariantCulture); else earthquake = 0.0f;
    }
    /// <summary>
    /// Fields are joined by single spaces in the same order the string constructor reads them, with
    /// no trailing space.
    /// </summary>
    public override string ToString()
    {
        string ret = string.Empty;
        ret += aerobomb.ToString() + " ";
        ret += reload.ToString() + " ";
        ret += health.ToString() + " ";
        ret += froze.ToString() + " ";
        ret += slow.ToString() + " ";
        ret += coinSilver.ToString() + " ";
        ret += coinGold.ToString() + " ";
        ret += minTime.ToString() + " ";
        ret += maxTime.ToString() + " ";
        ret += totalCount.ToString() + " ";
        
        ret += coinSilverCount.ToString() + " ";
        ret += coinGoldCount.ToString() + " ";
        ret += poision.ToString() + " ";
        ret += earthquake.ToString();

        return ret;
    }

    /// <summary>
    /// Scales the weights into fractions in two separate groups: aerobomb becomes its share of all
    /// nine weights, while the other eight are divided by their own sum, which leaves aerobomb out.
    /// Example: aerobomb 1, reload 1, health 3 gives total 4, so aerobomb becomes 1 / 5 = 0.2,
    /// reload 0.25 and health 0.75. Times and counts are not touched.
    /// </summary>
    public void Normalize()
    {
        float total = 0f;

        total += reload;
        total += health;
        total += froze;
        total += slow;
        total += coinSilver;
        total += coinGold;
        total += poision;
        total += earthquake;
        
        // The positive check avoids dividing by zero; with every weight at zero, aerobomb is
        // simply set to zero.
        if (total + aerobomb > 0f)
            aerobomb /= total + aerobomb;
        else
            aerobomb = 0f;
        // If the eight weights sum to zero they are all forced to zero instead of being divided.
        if (total > 0f)
        {
            reload          /= total;
            health          /= total;
            froze           /= total;
            slow            /= total;
            coinSilver      /= total;
            coinGold        /= total;
            poision         /= total;
            earthquake      /= total;
        }
        else
        {
            reload      = 0f;
            health      = 0f;
            froze       = 0f;
            slow        = 0f;
            coinSilver  = 0f;
            coinGold    = 0f;
            poision     = 0f;
            earthquake  = 0f;
        }
    }

    /// <summary>
    /// Sum of all nine weights including aerobomb, computed on each read; after Normalize with any
    /// non-aerobomb weight positive, it is about aerobomb's fraction plus 1.
    /// </summary>
    public float total
    {
        get
        {
            float ret = 0.0f;
            ret += reload;
            ret += health;
            ret += froze;
            ret += slow;
            ret += coinSilver;
            ret += coinGold;
            ret += poision;
            ret += earthquake;
            ret += aerobomb;
            return ret;
        } // get
    } // total

    /// <summary>
    /// Maps an index to a weight: -1 is aerobomb, and 0 to 7 are reload, health, froze, slow,
    /// coinSilver, coinGold, poision and earthquake in that order. Any other index reads as 0, and
    /// a write to it is ignored.
    /// </summary>
    public float this[int index]
    {
        get
        {
            float ret = 0.0f;
            switch (index)
            {
                case -1: ret = aerobomb; break;
                case 0: ret = reload; break;
                case 1: ret = health; break;
                case 2: ret = froze; break;
                case 3: ret = slow; break;
                case 4: ret = coinSilver; break;
                case 5: ret = coinGold; break;
                case 6: ret = poision; break;
                case 7: ret = earthquake; break;
            } // switch index
            return ret;
        } // get
        set
        {
            switch (index)
            {
                case -1: aerobomb   = value; break;
                case 0: reload      = value; break;
                case 1: health      = value; break;
                case 2: froze       = value; break;
                case 3: slow        = value; break;
                case 4: coinSilver  = value; break;
                case 5: coinGold    = value; break;
                case 6: poision     = value; break;
                case 7: earthquake  = value; break;
            } // switch index
        } // set
    } // this[]
}
