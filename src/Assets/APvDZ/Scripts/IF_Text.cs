/*
 * Lays out a string as one textured quad per visible glyph from the Asian, big or small glyph set,
 * splitting lines on newlines and words on spaces. The alignment value picks the horizontal and
 * vertical anchor. Init resolves localised text and snaps the centre before the first SetText;
 * later SetText calls rebuild the mesh and cache the block size returned by GetSize.
 */
using UnityEngine;

public class IF_Text : IF_ElementVisible
{
	public bool isBig;
	private static float EXTRA_SPACE_BETWEEN_SYMBOLS = 1f;
	[Multiline]
	public string text = string.Empty;
	public IF_ANCHOR align;
	public TEXT_ID textID = TEXT_ID.NO;
	private int _depth;
	public int scale = 1;
	private Vector2 _size_ = Vector2.zero;
	public bool whiteAsia;

	public override void Init(Vector2 position, Vector2 size, int depth) {
		// Only ids strictly between NO and Num are looked up; otherwise the serialized text is
		// kept.
		if (textID > TEXT_ID.NO && textID < TEXT_ID.Num) {
			text = LocalizedTexts.values[(int)textID].values[(int)Localization_APvDZ.language];
		}
		base.Init(position, size, depth);
		// Snaps the centre down to a 0.02 grid; for example, 0.137 becomes 0.12.
		_center.x = Mathf.Floor(50f * _center.x) / 50f;
		_center.y = Mathf.Floor(50f * _center.y) / 50f;
		_depth = depth;
		SetText(text);
	}

	/// <summary>
	/// Returns the size computed by the last SetText, or zero before the first one.
	/// </summary>
	public Vector2 GetSize() {
		return _size_;
	}

	public Vector2 SetText(string text) {
		this.text = text;
		// sc = 2^scale, so scale 1 doubles the glyph size. For Asian text, isBig forces black and
		// whiteAsia forces white, and both overwrite the color field for later calls.
		float sc = Mathf.Pow(2f, scale);
		if (InterfaceAPvDZ.isAsia) {
			sc *= isBig ? 2.48f : 1.77f;
			if (scale == 2 && isBig) sc /= 1.5f;
			if (isBig) {
				color = Color.black;
			}
			if (whiteAsia) color = Color.white;
		}
		text = InterfaceAPvDZ.isAsia ? IF_Char_asia.Replace(text) : isBig ? IF_Char_big.Replace(text) : IF_Char_small.Replace(text);
		string[] lines = text.Split('\n');
		string[][] words = new string[lines.Length][];
		// length counts characters other than spaces and newlines, which the splits remove, so the
		// mesh gets exactly one quad per drawn glyph.
		int length = 0;
		for (int i = 0; i < lines.Length; i++) {
			words[i] = lines[i].Split(' ');
			for (int j = 0; j < words[i].Length; j++) {
				length += words[i][j].Length;
			}
		}
		CreateMesh(length * 4, length * 6);
		int charIndex = 0;
		float lineHeight = lines.Length * (InterfaceAPvDZ.isAsia ? IF_Char_asia.LINE_HEIGHT : isBig ? IF_Char_big.LINE_HEIGHT : IF_Char_small.LINE_HEIGHT);
		
		// align/3 sets the vertical factor (0, 0.5 or 1) and align%3 the horizontal one.
		// lineHeight covers all lines, so two lines of LINE_HEIGHT 10 with align 4 start offsetY
		// at -10.
		int alignInt = (int) align;
		float offsetY = Mathf.Floor(-(alignInt / 3) * 0.5f * lineHeight);
		float maxWidth = 0;
		
		for (int i = 0; i < lines.Length; i++) {
			IF_Char[][] chars = new IF_Char[words[i].Length][];
			float lineWidth = 0f;
			for (int j = 0; j < words[i].Length; j++) {
				string word = words[i][j];
				IF_Char[] wordChars = new IF_Char[word.Length];
				chars[j] = wordChars;
				for (int k = 0; k < word.Length; k++) {
					IF_Char glyph = InterfaceAPvDZ.isAsia ? IF_Char_asia.GetItem(word[k]) : isBig ? IF_Char_big.GetItem(word[k]) : IF_Char_small.GetItem(word[k]);
					wordChars[k] = glyph;
					if (!glyph.isDiacritic) lineWidth += glyph.xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS;
				}
			}
			// Each word gap adds 3 plus the spacing, and the spacing after the last glyph is
			// removed. Two words of two advance-5 glyphs each give 4*6 + 4 - 1 = 27.
			lineWidth += (words[i].Length - 1) * (3 + EXTRA_SPACE_BETWEEN_SYMBOLS);
			lineWidth -= EXTRA_SPACE_BETWEEN_SYMBOLS;
			// maxWidth is taken before the 2-unit Asian padding below, so the cached size excludes
			// that padding.
			if (lineWidth > maxWidth) maxWidth = lineWidth;
			float offsetX;
			if (InterfaceAPvDZ.isAsia) {
				lineWidth+=2;
				offsetX = -(alignInt % 3) * 0.5f * (lineWidth) + 1f;
			}
			else offsetX = Mathf.Floor(-(alignInt % 3) * 0.5f * lineWidth);
			for (int j = 0; j < words[i].Length; j++) {
				for (int k = 0; k < words[i][j].Length; k++) {
					IF_Char ch = chars[j][k];
					Rect dim;
					// Each quad is padded by 0.5 units per side (0.3 on standalone), matching the
					// padding of the UV rect built below.
					if (!APvDZ_Platform.isStandAlone) dim = new Rect(_center.x + (offsetX + ch.offset.x - 0.5f) * IF_ElementSized.MAGIC_NUMBER * sc, _center.y + (-ch.textureRect.height - ch.offset.y + offsetY + (InterfaceAPvDZ.isAsia ? IF_Char_asia.LINE_OFFSET : isBig ? IF_Char_big.LINE_OFFSET : IF_Char_small.LINE_OFFSET) - 0.5f) * IF_ElementSized.MAGIC_NUMBER * sc, (ch.textureRect.width + 1f) * IF_ElementSized.MAGIC_NUMBER * sc, (ch.textureRect.height + 1f) * IF_ElementSized.MAGIC_NUMBER * sc);
					else dim = new Rect(_center.x + (offsetX + ch.offset.x - 0.3f) * IF_ElementSized.MAGIC_NUMBER * sc, _center.y + (-ch.textureRect.height - ch.offset.y + offsetY + (InterfaceAPvDZ.isAsia ? IF_Char_asia.LINE_OFFSET : isBig ? IF_Char_big.LINE_OFFSET : IF_Char_small.LINE_OFFSET) - 0.3f) * IF_ElementSized.MAGIC_NUMBER * sc, (ch.textureRect.width + 0.6f) * IF_ElementSized.MAGIC_NUMBER * sc, (ch.textureRect.height + 0.6f) * IF_ElementSized.MAGIC_NUMBER * sc);
						
					// A diacritic is drawn over the preceding character, centred across its width
					// and shifted by its height, and it takes no advance. It cannot be the first
					// character of a word, because k-1 is read.
					if (ch.isDiacritic) {
						IF_Char baseChar = InterfaceAPvDZ.isAsia ? IF_Char_asia.GetItem(words[i][j][k - 1]) : isBig ? IF_Char_big.GetItem(words[i][j][k - 1]) : IF_Char_small.GetItem(words[i][j][k - 1]);
						dim.x -= (baseChar.xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS - (baseChar.textureRect.width - ch.textureRect.width) * 0.5f) * IF_ElementSized.MAGIC_NUMBER * sc;
						dim.y -= baseChar.textureRect.height * IF_ElementSized.MAGIC_NUMBER * sc;
					}
						
					Rect uv;
					if (!APvDZ_Platform.isStandAlone) uv =  new Rect((ch.textureRect.x - 0.5f) * 4, (ch.textureRect.y - 0.5f) * 4, (ch.textureRect.width + 1f) * 4, (ch.textureRect.height + 1f) * 4);
					else if (InterfaceAPvDZ.isAsia) uv =  new Rect((ch.textureRect.x - 0.4f) * 8, (ch.textureRect.y - 0.4f) * 8, (ch.textureRect.width + 0.8f) * 8, (ch.textureRect.height + 0.8f) * 8);
					else uv = new Rect((ch.textureRect.x * 0.75f - 0.3f) * 8, (ch.textureRect.y * 0.75f - 0.3f) * 8, (ch.textureRect.width * 0.75f + 0.6f) * 8, (ch.textureRect.height * 0.75f + 0.6f) * 8);
					Set1x1MeshPart(uv, color, (_depth - offset) * 0.1f, dim, charIndex * 4, charIndex * 6);
						
					if (!ch.isDiacritic) {
						offsetX += ch.xAdvance + EXTRA_SPACE_BETWEEN_SYMBOLS;
					}
					charIndex++;
				}
				offsetX += 3 + EXTRA_SPACE_BETWEEN_SYMBOLS;
			}
			offsetY += InterfaceAPvDZ.isAsia ? IF_Char_asia.LINE_HEIGHT : isBig ? IF_Char_big.LINE_HEIGHT : IF_Char_small.LINE_HEIGHT;
		}
		AssignMesh();
		// The cached size is the widest line by the total line height, scaled by sc and
		// MAGIC_NUMBER.
		_size_ = new Vector2(maxWidth, lineHeight) * sc * IF_ElementSized.MAGIC_NUMBER;
		return _size_;
	}
}
