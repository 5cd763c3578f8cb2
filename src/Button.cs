/*
 * Sets up a GUI element from a label, colour, font size and a texture loaded from Resources; the
 * target text and texture sizes start equal to the current ones.
 */
using UnityEngine;

public class Button : Gui {
	
	public Button init(Vector3 _position, string _text, Color _textColor, int _textSize, string _texturePath, Rect _textureSize){
		base.init("button_"+Time.time, _position);
		mTextString = _text;
		mTextColor = _textColor;
		mTextSize = _textSize;
		mToTextSize = _textSize;
		mTexturePath = _texturePath;
		mTextureSize = _textureSize;
		mToTextureSize = _textureSize;
		mText.text = mTextString;
		mText.color = mTextColor;
		mText.fontSize = mTextSize;
		mTexture.texture = Resources.Load(mTexturePath) as Texture2D;
		mTexture.pixelInset = mTextureSize;	
		return this;
	}
	
}
