using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Glyph table of the small font: a grid of glyphs of one size on the font texture, one glyph for every character of the texts in EN, DE, FR, ES, IT and RU
/// </summary>
public static class IF_Char_small
{
    public static float LINE_HEIGHT = 12f;
    public static float LINE_OFFSET = 11f;

    public static string CHARS = Range(' ', '~') + "¡©«»¿" + Range('À', 'ÿ') + "Œœ" + Range('Ѐ', 'џ') + "–—‘’“”„…№☭";
    public static IF_Replace[] REPLACE = new IF_Replace[] { new IF_Replace('\u00A0', " "), new IF_Replace('\t', " "), new IF_Replace('\r', string.Empty) };

    private static Dictionary<char, IF_Char> _items = Table(CHARS, 6, 10);

    public static string Replace(string text)
    {
        return Replace(text, REPLACE);
    }

    public static IF_Char GetItem(char symbol)
    {
        return GetItem(_items, symbol);
    }

    public static string Range(char from, char to)
    {
        string result = string.Empty;
        for(char c = from; c <= to; c++)
            result += c;
        return result;
    }

    public static Dictionary<char, IF_Char> Table(string chars, int width, int height)
    {
        Dictionary<char, IF_Char> items = new Dictionary<char, IF_Char>();
        foreach(char c in chars)
            Add(items, c, width, height);
        return items;
    }

    /// <summary>
    /// Next glyph of the grid (16 glyphs a row, one unit of space around each)
    /// </summary>
    public static IF_Char Add(Dictionary<char, IF_Char> items, char symbol, int width, int height)
    {
        int n = items.Count;
        IF_Char item = new IF_Char(symbol, symbol, new Rect((n % 16) * (width + 2) + 1, (n / 16) * (height + 2) + 1, width, height), Vector2.zero, width, false);
        items[symbol] = item;
        return item;
    }

    public static string Replace(string text, IF_Replace[] list)
    {
        foreach(IF_Replace r in list)
            text = text.Replace(r.from.ToString(), r.to);
        return text;
    }

    /// <summary>
    /// A character with no glyph is shown as '?'
    /// </summary>
    public static IF_Char GetItem(Dictionary<char, IF_Char> items, char symbol)
    {
        IF_Char item;
        return items.TryGetValue(symbol, out item) ? item : items['?'];
    }
}
