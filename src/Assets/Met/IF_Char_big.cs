using System.Collections.Generic;

/// <summary>
/// Glyph table of the big font: the characters of IF_Char_small on a grid of bigger glyphs
/// </summary>
public static class IF_Char_big
{
    public static float LINE_HEIGHT = 20f;
    public static float LINE_OFFSET = 18f;

    private static Dictionary<char, IF_Char> _items = IF_Char_small.Table(IF_Char_small.CHARS, 10, 16);

    public static string Replace(string text)
    {
        return IF_Char_small.Replace(text, IF_Char_small.REPLACE);
    }

    public static IF_Char GetItem(char symbol)
    {
        return IF_Char_small.GetItem(_items, symbol);
    }
}
