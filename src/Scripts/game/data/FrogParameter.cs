/*
 * Holds a minimum time, a maximum time and a count, stored as one space-separated line in that
 * order; ToString writes it and the string constructor reads it back.
 */
using System.Globalization;

public class FrogParameter
{
    public float frogMinTime;
    public float frogMaxTime;
    public int frogCount;
    
    public FrogParameter() : this(0f, 0f, 0){ }
    public FrogParameter(float frogMinTime, float frogMaxTime, int frogCount)
    {
        this.frogMinTime    = frogMinTime;
        this.frogMaxTime    = frogMaxTime;
        this.frogCount      = frogCount;
    }

    /// <summary>
    /// Text from the first '/' is dropped and any missing value defaults to zero, the same as the
    /// parameterless constructor.
    /// </summary>
    public FrogParameter(string data)
    {
        string[] values = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        frogMinTime = values.Length > 0 ? float.Parse(values[0], CultureInfo.InvariantCulture) : 0f;
        frogMaxTime = values.Length > 1 ? float.Parse(values[1], CultureInfo.InvariantCulture) : 0f;
        frogCount = values.Length > 2 ? int.Parse(values[2]) : 0;
    }

    public override string ToString()
    {
        string ret = string.Empty;
        ret += frogMinTime.ToString() + " ";
        ret += frogMaxTime.ToString() + " ";
        ret += frogCount.ToString();
        return ret;
    }
}
