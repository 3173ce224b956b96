using System.Collections.Generic;

/// <summary>
/// Glyph table of the font for Chinese, Korean and Japanese: a grid of square glyphs, each character of the texts gets the next glyph at its first use
/// </summary>
public static class IF_Char_asia
{
    public static float LINE_HEIGHT = 14f;
    public static float LINE_OFFSET = 13f;

    private static Dictionary<char, IF_Char> _items = new Dictionary<char, IF_Char>();

    public static string Replace(string text)
    {
        return IF_Char_small.Replace(text, IF_Char_small.REPLACE);
    }

    public static IF_Char GetItem(char symbol)
    {
        IF_Char item;
        return _items.TryGetValue(symbol, out item) ? item : IF_Char_small.Add(_items, symbol, 12, 12);
    }
}
