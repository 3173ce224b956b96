/*
 * Holds a count and an infantry chance for a pilot variant and for a baron variant, read from and
 * written to a four-value line in the order countPilot, infantryChansePilot, countBaron,
 * infantryChanseBaron. Every constructor keeps counts within 1 to 6 and chances within 0 to 1.
 */
using System.Globalization;
using TorreNor;
using UnityEngine;

[System.SerializableAttribute]
public class DescentParameter
{
    public int countPilot;
    public int countBaron;
    public float infantryChansePilot;
    public float infantryChanseBaron;


    public DescentParameter() : this(1, 1f) { }
    public DescentParameter(int count, float infantryChanse) : this(count, infantryChanse, count, infantryChanse) { }
    public DescentParameter(int countPilot, float infantryChansePilot, int countBaron, float infantryChanseBaron)
    {
        this.countPilot = Mathf.Clamp(countPilot, 1, 6);
        this.countBaron = Mathf.Clamp(countBaron, 1, 6);
        this.infantryChansePilot = Mathf.Clamp01(infantryChansePilot);
        this.infantryChanseBaron = Mathf.Clamp01(infantryChanseBaron);
    }

    /// <summary>
    /// A missing pilot count or chance defaults to 1, and missing baron values copy the pilot ones;
    /// for example "9 2" clamps to countPilot 6 and infantryChansePilot 1, and the baron fields get
    /// the same.
    /// </summary>
    public DescentParameter(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        this.countPilot = datas.Length > 0 ? Mathf.Clamp(int.Parse(datas[0]), 1, 6) : 1;
        this.infantryChansePilot = datas.Length > 1 ? Mathf.Clamp01(float.Parse(datas[1], CultureInfo.InvariantCulture)) : 1f;
        this.countBaron = datas.Length > 2 ? Mathf.Clamp(int.Parse(datas[2]), 1, 6) : this.countPilot;
        this.infantryChanseBaron = datas.Length > 3 ? Mathf.Clamp01(float.Parse(datas[3], CultureInfo.InvariantCulture)) : this.infantryChansePilot;
    }

    public override string ToString()
    {
        string ret = string.Empty;
        ret += countPilot.ToString() + " ";
        ret += infantryChansePilot.ToString() + " ";
        ret += countBaron.ToString() + " ";
        ret += infantryChanseBaron.ToString();
        return ret;
    }
}
