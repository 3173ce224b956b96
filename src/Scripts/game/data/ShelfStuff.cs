/*
 * Places a named item at a float x and y with a scale and a flip flag, stored as one line with the
 * name first, then x, y, scale and flip.
 */
using System.Globalization;

[System.SerializableAttribute]
public class ShelfStuff
{
    public float x;
    public float y;
    public string name;
    public float scale;
    public bool flip;

    public ShelfStuff() : this(0f, 0f, string.Empty, 1f, false) { }
    public ShelfStuff(float x, float y, string name, float scale, bool flip)
    {
        this.x = x;
        this.y = y;
        this.name = name;
        this.scale = scale;
        this.flip = flip;
    }

    /// <summary>
    /// Tokens split at spaces after cutting at the first '/', so a name cannot hold either
    /// character. Missing values fall back to an empty name, 0, 0, scale 1 and no flip; bool.Parse
    /// accepts "True" or "False" in any letter case.
    /// </summary>
    public ShelfStuff(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        this.name = datas.Length > 0 ? datas[0] : string.Empty;
        this.x = datas.Length > 1 ? float.Parse(datas[1], CultureInfo.InvariantCulture) : 0f;
        this.y = datas.Length > 2 ? float.Parse(datas[2], CultureInfo.InvariantCulture) : 0f;
        this.scale = datas.Length > 3 ? float.Parse(datas[3], CultureInfo.InvariantCulture) : 1f;
        this.flip = datas.Length > 4 ? bool.Parse(datas[4]) : false;
    } // construcor

    public override string ToString()
    {
        string ret = string.Empty;
        ret += name + " ";
        ret += x.ToString() + " ";
        ret += y.ToString() + " ";
        ret += scale.ToString() + " ";
        ret += this.flip.ToString();
        return ret;
    } // ToString
}
