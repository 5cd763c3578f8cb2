/*
 * Shows one texture loaded from Resources at a position and pixel rectangle; init returns the
 * sprite itself.
 */
using UnityEngine;

public class GuiSprite : Gui {
	
	public GuiSprite init(Vector3 _position, string _texturePath, Rect _textureSize){
		base.init("sprite_"+Time.time, _position);
		mTexturePath = _texturePath;
		mTextureSize = _textureSize;
		mToTextureSize = _textureSize;
		mTexture.texture = Resources.Load(mTexturePath) as Texture2D;
		mTexture.pixelInset = mTextureSize;
		return this;
	}
	
}
