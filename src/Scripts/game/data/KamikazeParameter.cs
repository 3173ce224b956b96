/*
 * Holds a move speed and a minimum and maximum wick time, read from and written to a three-value
 * space-separated line in that order.
 */
using System;
using System.Globalization;
using TorreNor;
using UnityEngine;

[System.SerializableAttribute]
public class KamikazeParameter
{
    public float moveSpeed;
    public float wickTimeMin;
    public float wickTimeMax;


    /// <summary>
    /// Both this constructor and the string constructor fall back to 0.7, 5 and 20, so an empty
    /// data line gives the same values as a new instance.
    /// </summary>
    public KamikazeParameter() : this(0.7f, 5f, 20f) { }
    public KamikazeParameter(float moveSpeed, float wickTimeMin, float wickTimeMax)
    {
        this.moveSpeed      = moveSpeed;
        this.wickTimeMin    = wickTimeMin;
        this.wickTimeMax    = wickTimeMax;
    }
    public KamikazeParameter(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        this.moveSpeed      = datas.Length > 0 ? float.Parse(datas[0], CultureInfo.InvariantCulture) : 0.7f;
        this.wickTimeMin    = datas.Length > 1 ? float.Parse(datas[1], CultureInfo.InvariantCulture) : 5f;
        this.wickTimeMax    = datas.Length > 2 ? float.Parse(datas[2], CultureInfo.InvariantCulture) : 20f;
    }

    public override string ToString()
    {
        string ret = string.Empty;
        ret += moveSpeed.ToString() + " ";
        ret += wickTimeMin.ToString() + " ";
        ret += wickTimeMax.ToString();
        return ret;
    }
}
