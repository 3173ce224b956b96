/*
 * Holds two time ranges, a minimum and maximum for pilots and for barons, stored as a four-value
 * line in the order pilotMinTime, pilotMaxTime, baronMinTime, baronMaxTime. ToString writes that
 * line and the string constructor reads it back.
 */
using System.Globalization;

public class GoodPilotParameter
{
    public float pilotMinTime;
    public float pilotMaxTime;
    public float baronMinTime;
    public float baronMaxTime;
    
    public GoodPilotParameter() : this(0f, 0f, 0f, 0f) { }
    public GoodPilotParameter(float pilotMinTime, float pilotMaxTime, float baronMinTime, float baronMaxTime)
    {
        this.pilotMinTime = pilotMinTime;
        this.pilotMaxTime = pilotMaxTime;
        this.baronMinTime = baronMinTime;
        this.baronMaxTime = baronMaxTime;
    }

    /// <summary>
    /// Text from the first '/' is dropped and missing values become 0, as in the parameterless
    /// constructor, so "2 4" sets only the pilot range.
    /// </summary>
    public GoodPilotParameter(string data)
    {
        string[] values = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        pilotMinTime = values.Length > 0 ? float.Parse(values[0], CultureInfo.InvariantCulture) : 0f;
        pilotMaxTime = values.Length > 1 ? float.Parse(values[1], CultureInfo.InvariantCulture) : 0f;
        baronMinTime = values.Length > 2 ? float.Parse(values[2], CultureInfo.InvariantCulture) : 0f;
        baronMaxTime = values.Length > 3 ? float.Parse(values[3], CultureInfo.InvariantCulture) : 0f;
    }

    public override string ToString()
    {
        string ret = string.Empty;
        ret += pilotMinTime.ToString() + " ";
        ret += pilotMaxTime.ToString() + " ";
        ret += baronMinTime.ToString() + " ";
        ret += baronMaxTime.ToString();
        return ret;
    }
}
