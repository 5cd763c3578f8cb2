using UnityEngine;

public class Text : Gui {
	
	public Text init(Vector3 _position, string _text, Color _textColor, int _textSize){
		// A text has no texture: only the GUIText part of the element is drawn and hit.
		base.init("text_"+Time.time, _position);
		mTextString = _text;
		mTextColor = _textColor;
		mTextSize = _textSize;
		mToTextSize = _textSize;
		mText.text = mTextString;
		mText.color = mTextColor;
		mText.fontSize = mTextSize;
		return this;
	}
	
}
