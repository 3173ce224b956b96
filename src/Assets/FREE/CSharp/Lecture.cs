/*
 * Holds one lecture: a desk object plus caption and text, read in the current language by indexing
 * LocalizedText.values with Localization_APvDZ.language. The string constructor fills all nine
 * language slots with the same string.
 */
using UnityEngine;

public class Lecture {
	public DESK_OBJECT deskObject = DESK_OBJECT.NO;
	LocalizedText _caption, _text;
	
	public Lecture (DESK_OBJECT deskObject, string caption, string text) {
		this.deskObject = deskObject;
		_caption = new LocalizedText(caption, caption, caption, caption, caption, caption, caption, caption, caption);
		_text = new LocalizedText(text, text, text, text, text, text, text, text, text);
	}
	
	public Lecture (DESK_OBJECT deskObject, LocalizedText caption, LocalizedText text) {
		this.deskObject = deskObject;
		_caption = caption;
		_text = text;
	}
	
	public string caption { get { return _caption.values[(int)Localization_APvDZ.language]; } }
	public string text { get { return _text.values[(int)Localization_APvDZ.language]; } }
	
}
