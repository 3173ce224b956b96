/*
 * Describes one entry of a level's enemy sequence: the enemy type, a time value, boss health, a
 * wait flag and a speed scale. It round-trips through a space-separated line whose first token is
 * the enemy type name, written by ToString and read back by the string constructor.
 */
using System.Globalization;
using TorreNor;
using SolriRix;

[System.SerializableAttribute]
public class EnemyAppearance
{
    public ENEMY_TYPE enemyType;
    public float deltaTime;
    public float bossHealth;
    public bool waitForDeath;
    public float speedScale;


    public EnemyAppearance() : this(ENEMY_TYPE.UNKNOWN, 0f, 0f, false, 1f) { }
    public EnemyAppearance(ENEMY_TYPE enemyType, float deltaTime) : this(enemyType, deltaTime, 0f, false, 1f) { }
    public EnemyAppearance(ENEMY_TYPE enemyType, float deltaTime, float bossHealth, bool waitForDeath, float speedScale)
    {
        this.enemyType      = enemyType;
        this.deltaTime      = deltaTime;
        this.bossHealth     = bossHealth;
        this.waitForDeath   = waitForDeath;
        this.speedScale     = speedScale;
    }

    /// <summary>
    /// Tokens are read by position after cutting at the first '/'; missing ones fall back to
    /// UNKNOWN, 0, 0, false and a speed scale of 1.
    /// </summary>
    public EnemyAppearance(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        if (datas.Length > 0) enemyType = (ENEMY_TYPE)datas[0].EnumParse<ENEMY_TYPE>(); else enemyType = ENEMY_TYPE.UNKNOWN;
        if (datas.Length > 1) deltaTime = float.Parse(datas[1], CultureInfo.InvariantCulture); else deltaTime = 0f;
        if (datas.Length > 2) bossHealth = float.Parse(datas[2], CultureInfo.InvariantCulture); else bossHealth = 0f;
        // The flag is true only for the exact text "True", which is what bool.ToString writes;
        // "true" or "1" give false.
        if (datas.Length > 3) waitForDeath = (true.ToString() == datas[3]); else waitForDeath = false;
        if (datas.Length > 4) speedScale = float.Parse(datas[4], CultureInfo.InvariantCulture); else speedScale = 1f;
    }
    public override string ToString()
    {
        string ret = string.Empty;
        ret += enemyType.ToString() + " ";
        ret += deltaTime.ToString() + " ";
        ret += bossHealth.ToString() + " ";
        ret += waitForDeath.ToString() + " ";
        ret += speedScale.ToString();
        return ret;
    }
}
