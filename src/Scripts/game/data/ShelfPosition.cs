/// <summary>
/// Integer x, y and width of a shelf, parsed from and written as a three-value line with missing
/// values set to 0; GameLevel treats a width of 0 as an empty slot and does not write it.
/// </summary>
[System.SerializableAttribute]
public class ShelfPosition
{
    public int x;
    public int y;
    public int width;
    
    public ShelfPosition() : this(0, 0, 0) {}
    public ShelfPosition(int x, int y, int width)
    {
        this.x = x;
        this.y = y;
        this.width = width;
    }

    public ShelfPosition(string data)
    {
        string[] datas = data.Split("//".ToCharArray())[0].Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

        x = datas.Length > 0 ? int.Parse(datas[0]) : 0;
        y = datas.Length > 1 ? int.Parse(datas[1]) : 0;
        width = datas.Length > 2 ? int.Parse(datas[2]) : 0;
    }

    public override string ToString()
    {
        string ret = string.Empty;
        ret += x.ToString() + " ";
        ret += y.ToString() + " ";
        ret += width.ToString();
        return ret;
    }
}
