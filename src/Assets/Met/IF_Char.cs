/*
 * IF_Replace pairs a character with a replacement string, and IF_Char holds one glyph's metrics:
 * texture rectangle, draw offset, horizontal advance and a diacritic flag. Every constructor
 * except the one taking a letter last chains to the six-argument one, which only stores the
 * values. The two pixel-based overloads shrink the rectangle by a fixed margin on each side and
 * scale it by 0.125.
 */
using UnityEngine;

public struct IF_Replace {
	public char		from;
	public string	to;
	public IF_Replace (char from, string to) {
		this.from = from;
		this.to = to;
	}
}

public class IF_Char {
	
	public char		symbol;
	public int 		chr;
	public Rect		textureRect;
	public Vector2	offset;
	public float	xAdvance;
	public bool		isDiacritic;
	public IF_Char () : this ((char)0, 0, 0, 0, 0, 0, 0, 0, 0, false) {}
	public IF_Char (char symbol, int chr, int x, int y, int width, int height, int dx, int dy, int dw) : this (symbol, chr, x, y, width, height, dx, dy, dw, false) {}
	/// <summary>
	/// The advance is the glyph width plus both extra spacings: width 10, dx 1, dw 2 gives 13.
	/// </summary>
	public IF_Char (char symbol, int chr, int x, int y, int width, int height, int dx, int dy, int dw, bool isDiacritic) :
					this (symbol, chr, new Rect (x, y, width, height), new Vector2 (dx, dy), width+dx+dw, isDiacritic) {}
	/// <summary>
	/// chr is the symbol's own code. The rect drops 4 units per side before scaling: x 10, w 40
	/// becomes x 1.75, width 4. The y offset also subtracts the height.
	/// </summary>
	public IF_Char (char symbol, int width, int x, int y, int w, int h, int ox, int oy) :
					this (symbol, symbol, new Rect (0.125f*(x+4), 0.125f*(y+4), 0.125f*(w-8), 0.125f*(h-8)), new Vector2 (0.125f*ox, 0.125f*(-h+oy-8)), 0.125f*(width-8), false) {}
	public IF_Char (char symbol, int chr, Rect textureRect, Vector2 offset, float xAdvance, bool isDiacritic) {
		this.symbol = symbol;
		this.chr = chr;
		this.textureRect = textureRect;
		this.offset = offset;
		this.xAdvance = xAdvance;
		this.isDiacritic = isDiacritic;
	}
	
	/// <summary>
	/// The margin here is 2 per side instead of 4: x 10 maps to 1.5. The advance drops 8 units
	/// before scaling: 72 becomes 8.
	/// </summary>
	public IF_Char (int chr, int x, int y, int width, int height, int xoffset, int yoffset, int xadvance, char letter) {
		this.symbol = letter;
		this.chr = chr;
		this.textureRect = new Rect (0.125f * (x+2), 0.125f * (y+2), 0.125f * (width-4), 0.125f * (height-4));
		this.offset = new Vector2 (0.125f * (xoffset - 2), 0.125f * (-height - yoffset + 40));
		this.xAdvance = 0.125f * (xadvance - 8);
		this.isDiacritic = false;
	}
	
}
